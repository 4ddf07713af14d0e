using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class RecordEditForm4 : XtraForm
{
    #region RecordEditForm4 - local objects
    private IContainer components;
    #endregion 

    #region RecordEditForm4 - dispose
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region RecordEditForm4 - tampilan ----------------------------------------------------------------------------
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordEditForm4));
        this.panelMain = new System.Windows.Forms.Panel();
        this.lookupCreditCard = new DevExpress.XtraEditors.SearchLookUpEdit();
        this.lookupCard = new DevExpress.XtraEditors.SearchLookUpEdit();
        this.labelCreditCard = new DevExpress.XtraEditors.LabelControl();
        this.textBalance = new DevExpress.XtraEditors.TextEdit();
        this.labelCreditRate = new DevExpress.XtraEditors.LabelControl();
        this.labelCreditCurrency = new DevExpress.XtraEditors.LabelControl();
        this.comboCreditCurrency = new DevExpress.XtraEditors.ComboBoxEdit();
        this.textCreditRate = new DevExpress.XtraEditors.TextEdit();
        this.textDetailId = new DevExpress.XtraEditors.TextEdit();
        this.labelCreditAccount = new DevExpress.XtraEditors.LabelControl();
        this.lookupCreditAccount = new DevExpress.XtraEditors.SearchLookUpEdit();
        this.labelNote = new DevExpress.XtraEditors.LabelControl();
        this.labelAmount = new DevExpress.XtraEditors.LabelControl();
        this.textAmount = new DevExpress.XtraEditors.TextEdit();
        this.labelAccount = new DevExpress.XtraEditors.LabelControl();
        this.memoNote = new DevExpress.XtraEditors.MemoEdit();
        this.lookupAccount = new DevExpress.XtraEditors.SearchLookUpEdit();
        this.labelRate = new DevExpress.XtraEditors.LabelControl();
        this.labelCurrency = new DevExpress.XtraEditors.LabelControl();
        this.labelDate = new DevExpress.XtraEditors.LabelControl();
        this.labelNumber = new DevExpress.XtraEditors.LabelControl();
        this.panelInfo = new System.Windows.Forms.Panel();
        this.labelBranch = new DevExpress.XtraEditors.LabelControl();
        this.labelUser = new DevExpress.XtraEditors.LabelControl();
        this.labelTime = new DevExpress.XtraEditors.LabelControl();
        this.textTime = new DevExpress.XtraEditors.TextEdit();
        this.textUser = new DevExpress.XtraEditors.TextEdit();
        this.textBranch = new DevExpress.XtraEditors.TextEdit();
        this.textNumber = new DevExpress.XtraEditors.TextEdit();
        this.dateOrder = new DevExpress.XtraEditors.DateEdit();
        this.comboCurrency = new DevExpress.XtraEditors.ComboBoxEdit();
        this.textRate = new DevExpress.XtraEditors.TextEdit();
        this.labelCard = new DevExpress.XtraEditors.LabelControl();
        this.panelButtons = new DevExpress.XtraEditors.PanelControl();
        this.buttonNew = new DevExpress.XtraEditors.SimpleButton();
        this.buttonPrint = new DevExpress.XtraEditors.SimpleButton();
        this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
        this.panelClose = new System.Windows.Forms.Panel();
        this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
        this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
        this.timerClock = new System.Windows.Forms.Timer(this.components);
        this.panelMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lookupCreditCard.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupCard.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textBalance.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboCreditCurrency.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textCreditRate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textDetailId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupCreditAccount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textAmount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupAccount.Properties)).BeginInit();
        this.panelInfo.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.textTime.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textUser.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textBranch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textNumber.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateOrder.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateOrder.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboCurrency.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textRate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
        this.panelButtons.SuspendLayout();
        this.panelClose.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelMain
        // 
        this.panelMain.Controls.Add(this.lookupCreditCard);
        this.panelMain.Controls.Add(this.lookupCard);
        this.panelMain.Controls.Add(this.labelCreditCard);
        this.panelMain.Controls.Add(this.textBalance);
        this.panelMain.Controls.Add(this.labelCreditRate);
        this.panelMain.Controls.Add(this.labelCreditCurrency);
        this.panelMain.Controls.Add(this.comboCreditCurrency);
        this.panelMain.Controls.Add(this.textCreditRate);
        this.panelMain.Controls.Add(this.textDetailId);
        this.panelMain.Controls.Add(this.labelCreditAccount);
        this.panelMain.Controls.Add(this.lookupCreditAccount);
        this.panelMain.Controls.Add(this.labelNote);
        this.panelMain.Controls.Add(this.labelAmount);
        this.panelMain.Controls.Add(this.textAmount);
        this.panelMain.Controls.Add(this.labelAccount);
        this.panelMain.Controls.Add(this.memoNote);
        this.panelMain.Controls.Add(this.lookupAccount);
        this.panelMain.Controls.Add(this.labelRate);
        this.panelMain.Controls.Add(this.labelCurrency);
        this.panelMain.Controls.Add(this.labelDate);
        this.panelMain.Controls.Add(this.labelNumber);
        this.panelMain.Controls.Add(this.panelInfo);
        this.panelMain.Controls.Add(this.textNumber);
        this.panelMain.Controls.Add(this.dateOrder);
        this.panelMain.Controls.Add(this.comboCurrency);
        this.panelMain.Controls.Add(this.textRate);
        this.panelMain.Controls.Add(this.labelCard);
        this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelMain.Location = new System.Drawing.Point(0, 0);
        this.panelMain.Name = StringResolver.sen(-1292806738);
        this.panelMain.Size = new System.Drawing.Size(748, 294);
        this.panelMain.TabIndex = 0;
        // 
        // lookupCreditCard
        // 
        this.lookupCreditCard.Location = new System.Drawing.Point(107, 148);
        this.lookupCreditCard.Name = StringResolver.sen(-1292780117);
        this.lookupCreditCard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lookupCreditCard.Properties.NullText = string.Empty;
        this.lookupCreditCard.Size = new System.Drawing.Size(191, 20);
        this.lookupCreditCard.TabIndex = 88;
        // 
        // lookupCard
        // 
        this.lookupCard.Location = new System.Drawing.Point(107, 96);
        this.lookupCard.Name = StringResolver.sen(-1292783399);
        this.lookupCard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lookupCard.Properties.NullText = string.Empty;
        this.lookupCard.Size = new System.Drawing.Size(191, 20);
        this.lookupCard.TabIndex = 87;
        // 
        // labelCreditCard
        // 
        this.labelCreditCard.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelCreditCard.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelCreditCard.Location = new System.Drawing.Point(12, 151);
        this.labelCreditCard.Name = StringResolver.sen(-1292816460);
        this.labelCreditCard.Size = new System.Drawing.Size(89, 13);
        this.labelCreditCard.TabIndex = 86;
        this.labelCreditCard.Text = StringResolver.sen(-1292783372);
        // 
        // textBalance
        // 
        this.textBalance.EditValue = new decimal(new int[] {
                                                      0,
                                                      0,
                                                      0,
                                                      0});
        this.textBalance.Location = new System.Drawing.Point(251, 70);
        this.textBalance.Name = StringResolver.sen(-1292800747);
        this.textBalance.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.textBalance.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.textBalance.Properties.Appearance.Options.UseBackColor = true;
        this.textBalance.Properties.Appearance.Options.UseFont = true;
        this.textBalance.Properties.Appearance.Options.UseTextOptions = true;
        this.textBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.textBalance.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.textBalance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textBalance.Properties.EditFormat.FormatString = StringResolver.sen(-1292826732);
        this.textBalance.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textBalance.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.textBalance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.textBalance.Properties.ReadOnly = true;
        this.textBalance.Size = new System.Drawing.Size(145, 20);
        this.textBalance.TabIndex = 84;
        // 
        // labelCreditRate
        // 
        this.labelCreditRate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelCreditRate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelCreditRate.Location = new System.Drawing.Point(419, 127);
        this.labelCreditRate.Name = StringResolver.sen(-1292800714);
        this.labelCreditRate.Size = new System.Drawing.Size(33, 13);
        this.labelCreditRate.TabIndex = 83;
        this.labelCreditRate.Text = StringResolver.sen(-1292800710);
        // 
        // labelCreditCurrency
        // 
        this.labelCreditCurrency.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelCreditCurrency.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelCreditCurrency.Location = new System.Drawing.Point(251, 127);
        this.labelCreditCurrency.Name = StringResolver.sen(-1292801329);
        this.labelCreditCurrency.Size = new System.Drawing.Size(63, 13);
        this.labelCreditCurrency.TabIndex = 82;
        this.labelCreditCurrency.Text = StringResolver.sen(-1292816769);
        // 
        // comboCreditCurrency
        // 
        this.comboCreditCurrency.Location = new System.Drawing.Point(317, 124);
        this.comboCreditCurrency.Name = StringResolver.sen(-1292801325);
        this.comboCreditCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboCreditCurrency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.comboCreditCurrency.Properties.ValidateOnEnterKey = true;
        this.comboCreditCurrency.Size = new System.Drawing.Size(96, 20);
        this.comboCreditCurrency.TabIndex = 7;
        this.comboCreditCurrency.SelectedIndexChanged += new System.EventHandler(this.comboCreditCurrency_SelectedIndexChanged);
        //
        // textCreditRate
        // 
        this.textCreditRate.Location = new System.Drawing.Point(455, 124);
        this.textCreditRate.Name = StringResolver.sen(-1292801299);
        this.textCreditRate.Properties.Appearance.Options.UseTextOptions = true;
        this.textCreditRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.textCreditRate.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.textCreditRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textCreditRate.Properties.Mask.EditMask = StringResolver.sen(-1292801005);
        this.textCreditRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.textCreditRate.Properties.ValidateOnEnterKey = true;
        this.textCreditRate.Size = new System.Drawing.Size(100, 20);
        this.textCreditRate.TabIndex = 8;
        this.textCreditRate.EditValueChanged += new System.EventHandler(this.textCreditRate_EditValueChanged);
        // 
        // textDetailId
        // 
        this.textDetailId.Location = new System.Drawing.Point(107, 263);
        this.textDetailId.Name = StringResolver.sen(-1292800730);
        this.textDetailId.Properties.MaxLength = 46;
        this.textDetailId.Properties.ValidateOnEnterKey = true;
        this.textDetailId.Size = new System.Drawing.Size(354, 20);
        this.textDetailId.TabIndex = 11;
        this.textDetailId.Visible = false;
        // 
        // labelCreditAccount
        // 
        this.labelCreditAccount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelCreditAccount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelCreditAccount.Location = new System.Drawing.Point(7, 125);
        this.labelCreditAccount.Name = StringResolver.sen(-1292825574);
        this.labelCreditAccount.Size = new System.Drawing.Size(94, 13);
        this.labelCreditAccount.TabIndex = 79;
        this.labelCreditAccount.Text = StringResolver.sen(-1292780220);
        // 
        // lookupCreditAccount
        // 
        this.lookupCreditAccount.Location = new System.Drawing.Point(107, 122);
        this.lookupCreditAccount.Name = StringResolver.sen(-1292780208);
        this.lookupCreditAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lookupCreditAccount.Properties.NullText = string.Empty;
        this.lookupCreditAccount.Size = new System.Drawing.Size(129, 20);
        this.lookupCreditAccount.TabIndex = 6;
        this.lookupCreditAccount.EditValueChanged += new System.EventHandler(this.lookupCreditAccount_EditValueChanged);
        this.lookupCreditAccount.Enter += new System.EventHandler(this.lookupCreditAccount_Enter);
        // 
        // labelNote
        // 
        this.labelNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelNote.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelNote.Location = new System.Drawing.Point(7, 222);
        this.labelNote.Name = StringResolver.sen(-1292806978);
        this.labelNote.Size = new System.Drawing.Size(94, 13);
        this.labelNote.TabIndex = 60;
        this.labelNote.Text = StringResolver.sen(-1292800665);
        // 
        // labelAmount
        // 
        this.labelAmount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelAmount.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.labelAmount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelAmount.Location = new System.Drawing.Point(7, 185);
        this.labelAmount.Name = StringResolver.sen(-1292780177);
        this.labelAmount.Size = new System.Drawing.Size(94, 13);
        this.labelAmount.TabIndex = 77;
        this.labelAmount.Text = StringResolver.sen(-1292801138);
        // 
        // textAmount
        // 
        this.textAmount.EditValue = new decimal(new int[] {
                                                      0,
                                                      0,
                                                      0,
                                                      0});
        this.textAmount.Location = new System.Drawing.Point(107, 180);
        this.textAmount.Name = StringResolver.sen(-1292801135);
        this.textAmount.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (192)))), ((int) (((byte) (192)))));
        this.textAmount.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
        this.textAmount.Properties.Appearance.Options.UseBackColor = true;
        this.textAmount.Properties.Appearance.Options.UseFont = true;
        this.textAmount.Properties.Appearance.Options.UseTextOptions = true;
        this.textAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.textAmount.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.textAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textAmount.Properties.EditFormat.FormatString = StringResolver.sen(-1292826732);
        this.textAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textAmount.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.textAmount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.textAmount.Size = new System.Drawing.Size(191, 26);
        this.textAmount.TabIndex = 9;
        this.textAmount.EditValueChanged += new System.EventHandler(this.textAmount_EditValueChanged);
        this.textAmount.Enter += new System.EventHandler(this.textAmount_Enter);
        // 
        // labelAccount
        // 
        this.labelAccount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelAccount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelAccount.Location = new System.Drawing.Point(7, 73);
        this.labelAccount.Name = StringResolver.sen(-1292825150);
        this.labelAccount.Size = new System.Drawing.Size(94, 13);
        this.labelAccount.TabIndex = 75;
        this.labelAccount.Text = StringResolver.sen(-1292780175);
        // 
        // memoNote
        // 
        this.memoNote.Location = new System.Drawing.Point(107, 220);
        this.memoNote.Name = StringResolver.sen(-1292800997);
        this.memoNote.Properties.ValidateOnEnterKey = true;
        this.memoNote.Size = new System.Drawing.Size(354, 37);
        this.memoNote.TabIndex = 10;
        this.memoNote.EditValueChanged += new System.EventHandler(this.memoNote_EditValueChanged);
        this.memoNote.Enter += new System.EventHandler(this.memoNote_Enter);
        // 
        // lookupAccount
        // 
        this.lookupAccount.Location = new System.Drawing.Point(107, 70);
        this.lookupAccount.Name = StringResolver.sen(-1292807163);
        this.lookupAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lookupAccount.Properties.NullText = string.Empty;
        this.lookupAccount.Size = new System.Drawing.Size(129, 20);
        this.lookupAccount.TabIndex = 3;
        this.lookupAccount.EditValueChanged += new System.EventHandler(this.lookupAccount_EditValueChanged);
        this.lookupAccount.Enter += new System.EventHandler(this.lookupAccount_Enter);
        // 
        // labelRate
        // 
        this.labelRate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelRate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelRate.Location = new System.Drawing.Point(419, 73);
        this.labelRate.Name = StringResolver.sen(-1292801203);
        this.labelRate.Size = new System.Drawing.Size(33, 13);
        this.labelRate.TabIndex = 60;
        this.labelRate.Text = StringResolver.sen(-1292800710);
        // 
        // labelCurrency
        // 
        this.labelCurrency.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelCurrency.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelCurrency.Location = new System.Drawing.Point(251, 73);
        this.labelCurrency.Name = StringResolver.sen(-1292816792);
        this.labelCurrency.Size = new System.Drawing.Size(63, 13);
        this.labelCurrency.TabIndex = 59;
        this.labelCurrency.Text = StringResolver.sen(-1292816769);
        // 
        // labelDate
        // 
        this.labelDate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelDate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelDate.Location = new System.Drawing.Point(7, 36);
        this.labelDate.Name = StringResolver.sen(-1292801200);
        this.labelDate.Size = new System.Drawing.Size(94, 13);
        this.labelDate.TabIndex = 56;
        this.labelDate.Text = StringResolver.sen(-1292801172);
        // 
        // labelNumber
        // 
        this.labelNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelNumber.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelNumber.Location = new System.Drawing.Point(7, 12);
        this.labelNumber.Name = StringResolver.sen(-1292816831);
        this.labelNumber.Size = new System.Drawing.Size(94, 13);
        this.labelNumber.TabIndex = 55;
        this.labelNumber.Text = StringResolver.sen(-1292801156);
        // 
        // panelInfo
        // 
        this.panelInfo.Controls.Add(this.labelBranch);
        this.panelInfo.Controls.Add(this.labelUser);
        this.panelInfo.Controls.Add(this.labelTime);
        this.panelInfo.Controls.Add(this.textTime);
        this.panelInfo.Controls.Add(this.textUser);
        this.panelInfo.Controls.Add(this.textBranch);
        this.panelInfo.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelInfo.Location = new System.Drawing.Point(613, 0);
        this.panelInfo.Name = StringResolver.sen(-1292806814);
        this.panelInfo.Size = new System.Drawing.Size(135, 294);
        this.panelInfo.TabIndex = 11;
        // 
        // labelBranch
        // 
        this.labelBranch.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelBranch.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelBranch.Location = new System.Drawing.Point(11, 59);
        this.labelBranch.Name = StringResolver.sen(-1292816746);
        this.labelBranch.Size = new System.Drawing.Size(47, 13);
        this.labelBranch.TabIndex = 70;
        this.labelBranch.Text = StringResolver.sen(-1292801271);
        // 
        // labelUser
        // 
        this.labelUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelUser.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelUser.Location = new System.Drawing.Point(9, 35);
        this.labelUser.Name = StringResolver.sen(-1292801253);
        this.labelUser.Size = new System.Drawing.Size(49, 13);
        this.labelUser.TabIndex = 61;
        this.labelUser.Text = StringResolver.sen(-1292801228);
        // 
        // labelTime
        // 
        this.labelTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelTime.Location = new System.Drawing.Point(9, 12);
        this.labelTime.Name = StringResolver.sen(-1292801223);
        this.labelTime.Size = new System.Drawing.Size(49, 13);
        this.labelTime.TabIndex = 60;
        this.labelTime.Text = StringResolver.sen(-1292801838);
        // 
        // textTime
        // 
        this.textTime.Enabled = false;
        this.textTime.Location = new System.Drawing.Point(64, 9);
        this.textTime.Name = StringResolver.sen(-1292800963);
        this.textTime.Size = new System.Drawing.Size(63, 20);
        this.textTime.TabIndex = 21;
        this.textTime.TabStop = false;
        // 
        // textUser
        // 
        this.textUser.Enabled = false;
        this.textUser.Location = new System.Drawing.Point(64, 32);
        this.textUser.Name = StringResolver.sen(-1292800983);
        this.textUser.Size = new System.Drawing.Size(63, 20);
        this.textUser.TabIndex = 22;
        this.textUser.TabStop = false;
        // 
        // textBranch
        // 
        this.textBranch.Enabled = false;
        this.textBranch.Location = new System.Drawing.Point(64, 55);
        this.textBranch.Name = StringResolver.sen(-1292800899);
        this.textBranch.Size = new System.Drawing.Size(63, 20);
        this.textBranch.TabIndex = 1;
        // 
        // textNumber
        // 
        this.textNumber.Location = new System.Drawing.Point(107, 9);
        this.textNumber.Name = StringResolver.sen(-1292800560);
        this.textNumber.Properties.MaxLength = 46;
        this.textNumber.Properties.ValidateOnEnterKey = true;
        this.textNumber.Size = new System.Drawing.Size(129, 20);
        this.textNumber.TabIndex = 0;
        this.textNumber.EditValueChanged += new System.EventHandler(this.textNumber_EditValueChanged);
        this.textNumber.Enter += new System.EventHandler(this.textNumber_Enter);
        // 
        // dateOrder
        // 
        this.dateOrder.EditValue = null;
        this.dateOrder.Location = new System.Drawing.Point(107, 33);
        this.dateOrder.Name = StringResolver.sen(-1292800576);
        this.dateOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateOrder.Properties.ValidateOnEnterKey = true;
        this.dateOrder.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateOrder.Size = new System.Drawing.Size(129, 20);
        this.dateOrder.TabIndex = 2;
        this.dateOrder.EditValueChanged += new System.EventHandler(this.dateOrder_EditValueChanged);
        this.dateOrder.Enter += new System.EventHandler(this.dateOrder_Enter);
        // 
        // comboCurrency
        // 
        this.comboCurrency.Location = new System.Drawing.Point(320, 70);
        this.comboCurrency.Name = StringResolver.sen(-1292816883);
        this.comboCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboCurrency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.comboCurrency.Properties.ValidateOnEnterKey = true;
        this.comboCurrency.Size = new System.Drawing.Size(96, 20);
        this.comboCurrency.TabIndex = 4;
        this.comboCurrency.SelectedIndexChanged += new System.EventHandler(this.comboCurrency_SelectedIndexChanged);
        // 
        // textRate
        // 
        this.textRate.Location = new System.Drawing.Point(455, 70);
        this.textRate.Name = StringResolver.sen(-1292801009);
        this.textRate.Properties.Appearance.Options.UseTextOptions = true;
        this.textRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.textRate.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.textRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textRate.Properties.Mask.EditMask = StringResolver.sen(-1292801005);
        this.textRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.textRate.Properties.ValidateOnEnterKey = true;
        this.textRate.Size = new System.Drawing.Size(100, 20);
        this.textRate.TabIndex = 5;
        this.textRate.EditValueChanged += new System.EventHandler(this.textRate_EditValueChanged);
        // 
        // labelCard
        // 
        this.labelCard.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelCard.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelCard.Location = new System.Drawing.Point(12, 99);
        this.labelCard.Name = StringResolver.sen(-1292816560);
        this.labelCard.Size = new System.Drawing.Size(89, 13);
        this.labelCard.TabIndex = 79;
        this.labelCard.Text = StringResolver.sen(-1292783372);
        // 
        // panelButtons
        // 
        this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelButtons.Controls.Add(this.buttonNew);
        this.panelButtons.Controls.Add(this.buttonPrint);
        this.panelButtons.Controls.Add(this.buttonDelete);
        this.panelButtons.Controls.Add(this.panelClose);
        this.panelButtons.Controls.Add(this.buttonSave);
        this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelButtons.Location = new System.Drawing.Point(0, 310);
        this.panelButtons.Name = StringResolver.sen(-1292800529);
        this.panelButtons.Size = new System.Drawing.Size(748, 36);
        this.panelButtons.TabIndex = 1;
        // 
        // buttonNew
        // 
        this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292800524))));
        this.buttonNew.Location = new System.Drawing.Point(7, 6);
        this.buttonNew.Name = StringResolver.sen(-1292800626);
        this.buttonNew.Size = new System.Drawing.Size(84, 24);
        this.buttonNew.TabIndex = 0;
        this.buttonNew.Text = StringResolver.sen(-1292800610);
        this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
        this.buttonNew.Enter += new System.EventHandler(this.buttonNew_Enter);
        // 
        // buttonPrint
        // 
        this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806706))));
        this.buttonPrint.Location = new System.Drawing.Point(277, 6);
        this.buttonPrint.Name = StringResolver.sen(-1292806693);
        this.buttonPrint.Size = new System.Drawing.Size(84, 24);
        this.buttonPrint.TabIndex = 3;
        this.buttonPrint.Text = StringResolver.sen(-1292806678);
        this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
        this.buttonPrint.Enter += new System.EventHandler(this.buttonPrint_Enter);
        // 
        // buttonDelete
        // 
        this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292820174))));
        this.buttonDelete.Location = new System.Drawing.Point(187, 6);
        this.buttonDelete.Name = StringResolver.sen(-1292825069);
        this.buttonDelete.Size = new System.Drawing.Size(84, 24);
        this.buttonDelete.TabIndex = 2;
        this.buttonDelete.Text = StringResolver.sen(-1292816689);
        this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
        this.buttonDelete.Enter += new System.EventHandler(this.buttonDelete_Enter);
        // 
        // panelClose
        // 
        this.panelClose.Controls.Add(this.buttonClose);
        this.panelClose.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelClose.Location = new System.Drawing.Point(646, 0);
        this.panelClose.Name = StringResolver.sen(-1292800605);
        this.panelClose.Size = new System.Drawing.Size(102, 36);
        this.panelClose.TabIndex = 4;
        // 
        // buttonClose
        // 
        this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.buttonClose.Location = new System.Drawing.Point(11, 6);
        this.buttonClose.Name = StringResolver.sen(-1292806773);
        this.buttonClose.Size = new System.Drawing.Size(84, 24);
        this.buttonClose.TabIndex = 0;
        this.buttonClose.Text = StringResolver.sen(-1292806758);
        this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
        this.buttonClose.Enter += new System.EventHandler(this.buttonClose_Enter);
        // 
        // buttonSave
        // 
        this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.buttonSave.Location = new System.Drawing.Point(97, 6);
        this.buttonSave.Name = StringResolver.sen(-1292825510);
        this.buttonSave.Size = new System.Drawing.Size(84, 24);
        this.buttonSave.TabIndex = 1;
        this.buttonSave.Text = StringResolver.sen(-1292825494);
        this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
        this.buttonSave.Enter += new System.EventHandler(this.buttonSave_Enter);
        // 
        // timerClock
        // 
        this.timerClock.Enabled = true;
        this.timerClock.Interval = 1000;
        this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
        // 
        // RecordEditForm4
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(748, 346);
        this.Controls.Add(this.panelButtons);
        this.Controls.Add(this.panelMain);
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292780273);
        this.ShowInTaskbar = false;
        this.Text = StringResolver.sen(-1292780264);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordEditForm4_FormClosing);
        this.Load += new System.EventHandler(this.RecordEditForm4_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecordEditForm4_KeyDown);
        this.panelMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.lookupCreditCard.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupCard.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textBalance.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboCreditCurrency.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textCreditRate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textDetailId.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupCreditAccount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textAmount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupAccount.Properties)).EndInit();
        this.panelInfo.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.textTime.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textUser.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textBranch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textNumber.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateOrder.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateOrder.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboCurrency.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textRate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
        this.panelButtons.ResumeLayout(false);
        this.panelClose.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    #region RecordEditForm4 - form object properties
    private Panel panelMain;
    private LabelControl labelNote;
    private LabelControl labelAmount;
    private TextEdit textAmount;
    private LabelControl labelAccount;
    private MemoEdit memoNote;
    private SearchLookUpEdit lookupAccount;
    private LabelControl labelRate;
    private LabelControl labelCurrency;
    private LabelControl labelDate;
    private LabelControl labelNumber;
    private Panel panelInfo;
    private LabelControl labelUser;
    private LabelControl labelTime;
    private TextEdit textTime;
    private TextEdit textUser;
    private TextEdit textNumber;
    private DateEdit dateOrder;
    private ComboBoxEdit comboCurrency;
    private TextEdit textBranch;
    private TextEdit textRate;
    private LabelControl labelCreditAccount;
    private SearchLookUpEdit lookupCreditAccount;
    private PanelControl panelButtons;
    private SimpleButton buttonNew;
    private SimpleButton buttonPrint;
    private SimpleButton buttonDelete;
    private Panel panelClose;
    private SimpleButton buttonClose;
    private SimpleButton buttonSave;
    private TextEdit textDetailId;
    private LabelControl labelCreditRate;
    private LabelControl labelCreditCurrency;
    private ComboBoxEdit comboCreditCurrency;
    private TextEdit textCreditRate;
    private Timer timerClock;
    private LabelControl labelBranch;
    private TextEdit textBalance;
    private LabelControl labelCard;
    private LabelControl labelCreditCard;
    private SearchLookUpEdit lookupCard;
    private SearchLookUpEdit lookupCreditCard;
    #endregion
}
