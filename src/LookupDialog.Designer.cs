partial class LookupDialog
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupDialog));
        this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
        this.pnlTop = new DevExpress.XtraEditors.PanelControl();
        this.chkDesc = new DevExpress.XtraEditors.CheckButton();
        this.chkAsc = new DevExpress.XtraEditors.CheckButton();
        this.cmbSearchField = new DevExpress.XtraEditors.ComboBoxEdit();
        this.lblSearchField = new System.Windows.Forms.Label();
        this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
        this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
        this.lblRecordCount = new System.Windows.Forms.Label();
        this.txtSearchString = new DevExpress.XtraEditors.TextEdit();
        this.lblSearchString = new System.Windows.Forms.Label();
        this.lblPaging = new System.Windows.Forms.Label();
        this.QuoteGrid = new DevExpress.XtraGrid.GridControl();
        this.QuoteGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
        this.btnArAdvReceive = new DevExpress.XtraEditors.SimpleButton();
        this.btnPayment = new DevExpress.XtraEditors.SimpleButton();
        this.pnlRight = new System.Windows.Forms.Panel();
        this.btnChoose = new DevExpress.XtraEditors.SimpleButton();
        this.btnClose = new DevExpress.XtraEditors.SimpleButton();
        this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
        this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
        this.btnPaging1 = new DevExpress.XtraEditors.SimpleButton();
        this.btnPaging2 = new DevExpress.XtraEditors.SimpleButton();
        this.lblInquiryFind = new DevExpress.XtraEditors.LabelControl();
        this.pnlGrid = new DevExpress.XtraEditors.PanelControl();
        this.pnlMain = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
        this.pnlTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmbSearchField.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtSearchString.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.QuoteGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.QuoteGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
        this.pnlBottom.SuspendLayout();
        this.pnlRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlGrid)).BeginInit();
        this.pnlGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnEdit
        // 
        this.btnEdit.Image = global::iResLib.Properties.Resources.edit_16;
        this.btnEdit.Location = new System.Drawing.Point(258, 6);
        this.btnEdit.Name = rb.sen(-1292804374);
        this.btnEdit.Size = new System.Drawing.Size(84, 24);
        this.btnEdit.TabIndex = 3;
        this.btnEdit.Text = rb.sen(-1292791155);
        this.btnEdit.Click += new System.EventHandler(this.Quote_Edit);
        // 
        // pnlTop
        // 
        this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlTop.Controls.Add(this.chkDesc);
        this.pnlTop.Controls.Add(this.chkAsc);
        this.pnlTop.Controls.Add(this.cmbSearchField);
        this.pnlTop.Controls.Add(this.lblSearchField);
        this.pnlTop.Controls.Add(this.btnRefresh);
        this.pnlTop.Controls.Add(this.btnSearch);
        this.pnlTop.Controls.Add(this.lblRecordCount);
        this.pnlTop.Controls.Add(this.txtSearchString);
        this.pnlTop.Controls.Add(this.lblSearchString);
        this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlTop.Location = new System.Drawing.Point(0, 0);
        this.pnlTop.Name = rb.sen(-1292816659);
        this.pnlTop.Size = new System.Drawing.Size(831, 68);
        this.pnlTop.TabIndex = 0;
        // 
        // chkDesc
        // 
        this.chkDesc.Image = global::iResLib.Properties.Resources.SORT_DESC3;
        this.chkDesc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.chkDesc.Location = new System.Drawing.Point(295, 36);
        this.chkDesc.Name = rb.sen(-1292791251);
        this.chkDesc.Size = new System.Drawing.Size(27, 25);
        this.chkDesc.TabIndex = 5;
        this.chkDesc.CheckedChanged += new System.EventHandler(this.chkDesc_Clicked);
        // 
        // chkAsc
        // 
        this.chkAsc.Image = global::iResLib.Properties.Resources.SORT_ASC3;
        this.chkAsc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.chkAsc.Location = new System.Drawing.Point(268, 36);
        this.chkAsc.Name = rb.sen(-1292790828);
        this.chkAsc.Size = new System.Drawing.Size(27, 25);
        this.chkAsc.TabIndex = 4;
        this.chkAsc.CheckedChanged += new System.EventHandler(this.chkAsc_Clicked);
        // 
        // cmbSearchField
        // 
        this.cmbSearchField.Location = new System.Drawing.Point(114, 38);
        this.cmbSearchField.Name = rb.sen(-1292790812);
        this.cmbSearchField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cmbSearchField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cmbSearchField.Size = new System.Drawing.Size(150, 20);
        this.cmbSearchField.TabIndex = 3;
        this.cmbSearchField.SelectedIndexChanged += new System.EventHandler(this.cmbSearchField_SelectedIndexChanged);
        this.cmbSearchField.Enter += new System.EventHandler(this.cmbSearchField_Enter);
        this.cmbSearchField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSearchField_KeyDown);
        // 
        // lblSearchField
        // 
        this.lblSearchField.Location = new System.Drawing.Point(12, 38);
        this.lblSearchField.Name = rb.sen(-1292799915);
        this.lblSearchField.Size = new System.Drawing.Size(96, 18);
        this.lblSearchField.TabIndex = 11;
        this.lblSearchField.Text = rb.sen(-1292790808);
        this.lblSearchField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnRefresh
        // 
        this.btnRefresh.Image = global::iResLib.Properties.Resources.refresh_16;
        this.btnRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnRefresh.Location = new System.Drawing.Point(693, 10);
        this.btnRefresh.Name = rb.sen(-1292790883);
        this.btnRefresh.Size = new System.Drawing.Size(42, 24);
        this.btnRefresh.TabIndex = 2;
        this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
        // 
        // btnSearch
        // 
        this.btnSearch.Image = global::iResLib.Properties.Resources.magnifier;
        this.btnSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnSearch.Location = new System.Drawing.Point(648, 10);
        this.btnSearch.Name = rb.sen(-1292790970);
        this.btnSearch.Size = new System.Drawing.Size(42, 24);
        this.btnSearch.TabIndex = 1;
        this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
        // 
        // lblRecordCount
        // 
        this.lblRecordCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.lblRecordCount.Font = new System.Drawing.Font(rb.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblRecordCount.Location = new System.Drawing.Point(492, 43);
        this.lblRecordCount.Name = rb.sen(-1292790968);
        this.lblRecordCount.Size = new System.Drawing.Size(324, 18);
        this.lblRecordCount.TabIndex = 8;
        this.lblRecordCount.Text = rb.sen(-1292790401);
        this.lblRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtSearchString
        // 
        this.txtSearchString.Location = new System.Drawing.Point(114, 12);
        this.txtSearchString.Name = rb.sen(-1292790948);
        this.txtSearchString.Size = new System.Drawing.Size(530, 20);
        this.txtSearchString.TabIndex = 0;
        this.txtSearchString.Enter += new System.EventHandler(this.txtSearchString_Enter);
        this.txtSearchString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchString_KeyDown);
        // 
        // lblSearchString
        // 
        this.lblSearchString.Location = new System.Drawing.Point(12, 12);
        this.lblSearchString.Name = rb.sen(-1292809344);
        this.lblSearchString.Size = new System.Drawing.Size(96, 18);
        this.lblSearchString.TabIndex = 0;
        this.lblSearchString.Text = rb.sen(-1292790931);
        this.lblSearchString.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblPaging
        // 
        this.lblPaging.Location = new System.Drawing.Point(39, 10);
        this.lblPaging.Name = rb.sen(-1292790920);
        this.lblPaging.Size = new System.Drawing.Size(72, 18);
        this.lblPaging.TabIndex = 11;
        this.lblPaging.Text = rb.sen(-1292791032);
        this.lblPaging.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // QuoteGrid
        // 
        this.QuoteGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.QuoteGrid.Location = new System.Drawing.Point(0, 0);
        this.QuoteGrid.MainView = this.QuoteGridView;
        this.QuoteGrid.Name = rb.sen(-1292807545);
        this.QuoteGrid.Size = new System.Drawing.Size(831, 369);
        this.QuoteGrid.TabIndex = 0;
        this.QuoteGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.QuoteGridView});
        this.QuoteGrid.DoubleClick += new System.EventHandler(this.QuoteGrid_DoubleClick);
        this.QuoteGrid.Enter += new System.EventHandler(this.QuoteGrid_Enter);
        this.QuoteGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuoteGrid_KeyDown);
        // 
        // QuoteGridView
        // 
        this.QuoteGridView.GridControl = this.QuoteGrid;
        this.QuoteGridView.Name = rb.sen(-1292807544);
        this.QuoteGridView.OptionsView.ColumnAutoWidth = false;
        this.QuoteGridView.OptionsView.ShowGroupPanel = false;
        this.QuoteGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.QuoteGridView_PopupMenuShowing);
        this.QuoteGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.QuoteGridView_MouseUp);
        // 
        // pnlBottom
        // 
        this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlBottom.Controls.Add(this.btnArAdvReceive);
        this.pnlBottom.Controls.Add(this.btnPayment);
        this.pnlBottom.Controls.Add(this.lblPaging);
        this.pnlBottom.Controls.Add(this.btnEdit);
        this.pnlBottom.Controls.Add(this.pnlRight);
        this.pnlBottom.Controls.Add(this.btnDelete);
        this.pnlBottom.Controls.Add(this.btnAdd);
        this.pnlBottom.Controls.Add(this.btnPaging1);
        this.pnlBottom.Controls.Add(this.btnPaging2);
        this.pnlBottom.Controls.Add(this.lblInquiryFind);
        this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBottom.Location = new System.Drawing.Point(0, 369);
        this.pnlBottom.Name = rb.sen(-1292806814);
        this.pnlBottom.Size = new System.Drawing.Size(831, 36);
        this.pnlBottom.TabIndex = 1;
        // 
        // btnArAdvReceive
        // 
        this.btnArAdvReceive.Image = global::iResLib.Properties.Resources.coin_16;
        this.btnArAdvReceive.Location = new System.Drawing.Point(528, 6);
        this.btnArAdvReceive.Name = rb.sen(-1292714977);
        this.btnArAdvReceive.Size = new System.Drawing.Size(111, 24);
        this.btnArAdvReceive.TabIndex = 17;
        this.btnArAdvReceive.Text = rb.sen(-1292714966);
        this.btnArAdvReceive.Click += new System.EventHandler(this.btnArAdvReceive_Click);
        // 
        // btnPayment
        // 
        this.btnPayment.Image = global::iResLib.Properties.Resources.coin_16;
        this.btnPayment.Location = new System.Drawing.Point(438, 6);
        this.btnPayment.Name = rb.sen(-1292714555);
        this.btnPayment.Size = new System.Drawing.Size(84, 24);
        this.btnPayment.TabIndex = 16;
        this.btnPayment.Text = rb.sen(-1292818044);
        this.btnPayment.Click += new System.EventHandler(this.btnPayment_Click);
        // 
        // pnlRight
        // 
        this.pnlRight.Controls.Add(this.btnChoose);
        this.pnlRight.Controls.Add(this.btnClose);
        this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlRight.Location = new System.Drawing.Point(645, 0);
        this.pnlRight.Name = rb.sen(-1292797280);
        this.pnlRight.Size = new System.Drawing.Size(186, 36);
        this.pnlRight.TabIndex = 5;
        // 
        // btnChoose
        // 
        this.btnChoose.Image = global::iResLib.Properties.Resources.check_16;
        this.btnChoose.Location = new System.Drawing.Point(6, 6);
        this.btnChoose.Name = rb.sen(-1292791569);
        this.btnChoose.Size = new System.Drawing.Size(84, 24);
        this.btnChoose.TabIndex = 0;
        this.btnChoose.Text = rb.sen(-1292659387);
        this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
        this.btnChoose.Enter += new System.EventHandler(this.btnChoose_Enter);
        this.btnChoose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnChoose_KeyDown);
        // 
        // btnClose
        // 
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnClose.Image = global::iResLib.Properties.Resources.Tutup_16;
        this.btnClose.Location = new System.Drawing.Point(96, 6);
        this.btnClose.Name = rb.sen(-1292806773);
        this.btnClose.Size = new System.Drawing.Size(84, 24);
        this.btnClose.TabIndex = 1;
        this.btnClose.Text = rb.sen(-1292659370);
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        this.btnClose.Enter += new System.EventHandler(this.btnClose_Enter);
        this.btnClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnClose_KeyDown);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = global::iResLib.Properties.Resources.delete;
        this.btnDelete.Location = new System.Drawing.Point(348, 6);
        this.btnDelete.Name = rb.sen(-1292824925);
        this.btnDelete.Size = new System.Drawing.Size(84, 24);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = rb.sen(-1292791678);
        this.btnDelete.Click += new System.EventHandler(this.Quote_Delete);
        // 
        // btnAdd
        // 
        this.btnAdd.Image = global::iResLib.Properties.Resources.add;
        this.btnAdd.Location = new System.Drawing.Point(168, 6);
        this.btnAdd.Name = rb.sen(-1292804456);
        this.btnAdd.Size = new System.Drawing.Size(84, 24);
        this.btnAdd.TabIndex = 2;
        this.btnAdd.Text = rb.sen(-1292791657);
        this.btnAdd.Click += new System.EventHandler(this.Quote_New);
        this.btnAdd.Enter += new System.EventHandler(this.btnAdd_Enter);
        this.btnAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnAdd_KeyDown);
        // 
        // btnPaging1
        // 
        this.btnPaging1.Image = ((System.Drawing.Image)(resources.GetObject(rb.sen(-1292791655))));
        this.btnPaging1.Location = new System.Drawing.Point(114, 6);
        this.btnPaging1.Name = rb.sen(-1292791632);
        this.btnPaging1.Size = new System.Drawing.Size(30, 23);
        this.btnPaging1.TabIndex = 1;
        this.btnPaging1.Click += new System.EventHandler(this.btnPaging1_Click);
        // 
        // btnPaging2
        // 
        this.btnPaging2.Image = ((System.Drawing.Image)(resources.GetObject(rb.sen(-1292791743))));
        this.btnPaging2.Location = new System.Drawing.Point(6, 6);
        this.btnPaging2.Name = rb.sen(-1292791720);
        this.btnPaging2.Size = new System.Drawing.Size(30, 23);
        this.btnPaging2.TabIndex = 0;
        this.btnPaging2.Click += new System.EventHandler(this.btnPaging2_Click);
        // 
        // lblInquiryFind
        // 
        this.lblInquiryFind.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblInquiryFind.Location = new System.Drawing.Point(261, 12);
        this.lblInquiryFind.Name = rb.sen(-1292659365);
        this.lblInquiryFind.Size = new System.Drawing.Size(363, 13);
        this.lblInquiryFind.TabIndex = 13;
        this.lblInquiryFind.Text = rb.sen(-1292815795);
        this.lblInquiryFind.Visible = false;
        // 
        // pnlGrid
        // 
        this.pnlGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlGrid.Controls.Add(this.QuoteGrid);
        this.pnlGrid.Controls.Add(this.pnlBottom);
        this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlGrid.Location = new System.Drawing.Point(0, 68);
        this.pnlGrid.Name = rb.sen(-1292791703);
        this.pnlGrid.Size = new System.Drawing.Size(831, 405);
        this.pnlGrid.TabIndex = 1;
        // 
        // pnlMain
        // 
        this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlMain.Controls.Add(this.pnlGrid);
        this.pnlMain.Controls.Add(this.pnlTop);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlMain.Location = new System.Drawing.Point(0, 0);
        this.pnlMain.Name = rb.sen(-1292791803);
        this.pnlMain.Size = new System.Drawing.Size(831, 473);
        this.pnlMain.TabIndex = 0;
        // 
        // LookupDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(831, 473);
        this.Controls.Add(this.pnlMain);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(rb.sen(-1292825111))));
        this.KeyPreview = true;
        this.Name = rb.sen(-1292727685);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = rb.sen(-1292714544);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LookupDialog_FormClosing);
        this.Load += new System.EventHandler(this.LookupDialog_Load);
        this.Shown += new System.EventHandler(this.LookupDialog_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bW_KeyDown);
        this.Resize += new System.EventHandler(this.LookupDialog_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
        this.pnlTop.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cmbSearchField.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtSearchString.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.QuoteGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.QuoteGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
        this.pnlBottom.ResumeLayout(false);
        this.pnlRight.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlGrid)).EndInit();
        this.pnlGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
        this.pnlMain.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.PanelControl pnlTop;
    private DevExpress.XtraEditors.ComboBoxEdit cmbSearchField;
    private System.Windows.Forms.Label lblSearchField;
    private DevExpress.XtraEditors.SimpleButton btnRefresh;
    private DevExpress.XtraEditors.SimpleButton btnSearch;
    private System.Windows.Forms.Label lblRecordCount;
    private DevExpress.XtraEditors.TextEdit txtSearchString;
    private System.Windows.Forms.Label lblSearchString;
    private System.Windows.Forms.Label lblPaging;
    private DevExpress.XtraGrid.GridControl QuoteGrid;
    private DevExpress.XtraGrid.Views.Grid.GridView QuoteGridView;
    private DevExpress.XtraEditors.PanelControl pnlBottom;
    private System.Windows.Forms.Panel pnlRight;
    private DevExpress.XtraEditors.SimpleButton btnChoose;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraEditors.SimpleButton btnPaging1;
    private DevExpress.XtraEditors.SimpleButton btnPaging2;
    private DevExpress.XtraEditors.PanelControl pnlGrid;
    private DevExpress.XtraEditors.PanelControl pnlMain;
    private DevExpress.XtraEditors.CheckButton chkAsc;
    private DevExpress.XtraEditors.CheckButton chkDesc;
    private DevExpress.XtraEditors.LabelControl lblInquiryFind;
    private DevExpress.XtraEditors.SimpleButton btnPayment;
    private DevExpress.XtraEditors.SimpleButton btnArAdvReceive;
}
