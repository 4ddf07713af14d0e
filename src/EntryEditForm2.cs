/*
 * A dialog for viewing and updating one record, using DevExpress editors. The constructor picks
 * the mode: with no key the form opens in New mode, and with a key it opens in Edit mode. On load,
 * ResetFields sets default values, and in Edit mode LoadRecord then fills the fields from the
 * first row the query returns. Saving asks ConfirmDialog for approval, checks that the code field
 * is not blank, then sends an update through the shared dataAccess instance keyed on recordKey. On
 * success it logs the change and tells open list forms to refresh.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

public sealed class EntryEditForm2 : DevExpress.XtraEditors.XtraForm
{

    /// <summary>
    /// Starts in New mode with an empty key, so the Load handler only resets the fields.
    /// </summary>
    public EntryEditForm2()
    {
        InitializeComponent();
        dataAccess = new DataAccess(AppContext.CurrentUser);
        editMode = DataHelper.EditMode.New;
        recordKey = string.Empty;
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    /// <summary>
    /// Starts in Edit mode; key is used as the parameter value in LoadRecord and as the match value
    /// in the update's where clause.
    /// </summary>
    public EntryEditForm2(string key)
    {
        InitializeComponent();
        dataAccess = new DataAccess(AppContext.CurrentUser);
        editMode = DataHelper.EditMode.Edit;
        recordKey = key;
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    private void EntryEditForm2_Load(object sender, System.EventArgs e)
    {
        // Fields are reset first so that a failed or empty load still leaves every editor with a
        // defined value.
        ResetFields();
        if (editMode == DataHelper.EditMode.Edit)
            LoadRecord();
    }

    private void ResetFields()
    {
        Messages.vbe(optionComboBox);
        codeTextEdit.EditValue = string.Empty;
        dateEdit.DateTime = System.DateTime.Today;
        optionComboBox.EditValue = StringResolver.sen(-1292499843);
        detailTextEdit.EditValue = string.Empty;
        extraTextEdit.EditValue = string.Empty;
        // The code field is never enabled anywhere in this form, so the code can only be set by
        // LoadRecord.
        codeTextEdit.Enabled = false;
    }

    private void LoadRecord()
    {
        System.Data.DataTable table = new System.Data.DataTable(StringResolver.sen(-1292822807));
        // Replaces the constructor's DataAccess instance; SaveRecord later reuses whichever
        // instance is held here.
        dataAccess = new DataAccess(AppContext.CurrentUser);
        dataAccess.SetQuery(StringResolver.sen(-1292038046));
        dataAccess.AddParameter(StringResolver.sen(-1292038117), recordKey);
        table = null;
        // Fill assigns table through ref; a positive return ends the method, leaving the values
        // that the Load handler's ResetFields set.
        if (dataAccess.Fill(StringResolver.sen(-1292632821), ref table, true) > 0)
            return;
        ResetFields();
        if (table == null)
            return;
        // Only the first row is used; with zero rows the fields keep the values ResetFields just
        // set.
        if (table.Rows.Count > 0)
        {
            System.Data.DataRow row = table.Rows[0];
            codeTextEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292880829)]);
            dateEdit.DateTime = DataHelper.ToDateTime(row[StringResolver.sen(-1292183021)]);
            optionComboBox.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292038097)]);
            detailTextEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292038083)]);
            extraTextEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292037682)]);
        }
    }

    private void SaveRecord()
    {
        int result = -1;
        string errorMessage = string.Empty;
        ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
        // Approval is asked before validation, so a denial ends the save even when the code is
        // blank.
        if (approval.RequestApproval(this, StringResolver.sen(-1292037678), editMode, recordKey) == ConfirmDialog.ApprovalResult.Denied) return;
        if (codeTextEdit.Text.Trim().Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292037658), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            codeTextEdit.Focus();
            return;
        }
        // Only Edit mode builds a command; in any other mode the method only returns focus to the
        // code field.
        if (editMode == DataHelper.EditMode.Edit)
        {
            dataAccess.BeginCommand(DataAccess.CommandKind.Update, StringResolver.sen(-1292880809));
            dataAccess.AddParameter(StringResolver.sen(-1292183021), dateEdit.DateTime);
            dataAccess.AddParameter(StringResolver.sen(-1292038097), optionComboBox.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292038083), detailTextEdit.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292037682), extraTextEdit.EditValue);
            // Matches on the key the form was opened with, not on the code text.
            dataAccess.AddWhere(StringResolver.sen(-1292880829), StringResolver.sen(-1292828373), recordKey, string.Empty);
            try
            {
                // Starting at -1 means an exception leaves result non-zero, which routes to the
                // error dialog below.
                result = -1;
                result = dataAccess.ExecuteCommand();
            }
            catch (DataAccessException ex)
            {
                // Messages build up in errorMessage, each followed by the resolved separator
                // string, and are shown as the error dialog's detail.
                errorMessage = errorMessage + ex.Message + StringResolver.sen(-1292826408);
            }
            // A result of 0 counts as success here; any other value, including -1 after an
            // exception, shows the error dialog.
            if (result == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Edit, string.Empty, StringResolver.sen(-1292037640), AuditLog.AuditSource.Desktop, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion);
                if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Supervised) approval.RecordApproval(StringResolver.sen(-1292037678), editMode, recordKey, recordKey);
                RefreshOpenLists();
                System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292037742), codeTextEdit.Text), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                // Later saves from this instance match on this value.
                recordKey = codeTextEdit.Text;
            }
            else
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292037819), codeTextEdit.Text), errorMessage);
        }
        codeTextEdit.Focus();
    }

    private void RefreshOpenLists()
    {
        for (int index = 0; index < System.Windows.Forms.Application.OpenForms.Count; index++)
        {
            System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms[index];
            // The cast assumes any open form with this name implements IRefreshableForm; if it
            // does not, an InvalidCastException is thrown.
            if (form.Name.Equals(StringResolver.sen(-1292037783)))
                ((IRefreshableForm)form).apqd();
        }
    }

    private void closeButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void saveButton_Click(object sender, System.EventArgs e)
    {
        SaveRecord();
    }

    private void EntryEditForm2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // KeyPreview is set, so the form sees Return before the focused editor does and sends a
        // replacement keystroke.
        if (e.KeyCode == System.Windows.Forms.Keys.Return)
            System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292820178));
        // Plain End does nothing and returns; only Ctrl+End closes the form.
        if (e.KeyCode == System.Windows.Forms.Keys.End)
        {
            if (e.Control)
                closeButton_Click(null, null);
            return;
        }
        if (e.KeyCode == System.Windows.Forms.Keys.F11)
        {
            // Both handlers ignore their arguments, so passing null is enough.
            saveButton_Click(null, null);
            return;
        }
        if (e.KeyCode == System.Windows.Forms.Keys.F12)
            closeButton_Click(null, null);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Lays out the labels and editors, sets tab order 0 to 11 so that each label comes just before
    /// its editor, and wires the Click, Load and KeyDown handlers.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryEditForm2));
        this.codeLabel = new DevExpress.XtraEditors.LabelControl();
        this.codeTextEdit = new DevExpress.XtraEditors.TextEdit();
        this.detailTextEdit = new DevExpress.XtraEditors.TextEdit();
        this.detailLabel = new System.Windows.Forms.Label();
        this.optionLabel = new System.Windows.Forms.Label();
        this.optionComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
        this.extraTextEdit = new DevExpress.XtraEditors.TextEdit();
        this.extraLabel = new System.Windows.Forms.Label();
        this.dateEdit = new DevExpress.XtraEditors.DateEdit();
        this.dateLabel = new System.Windows.Forms.Label();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.saveButton = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.codeTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.detailTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.extraTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
        this.SuspendLayout();
        this.codeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.codeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.codeLabel.Location = new System.Drawing.Point(12, 25);
        this.codeLabel.Name = StringResolver.sen(-1292816460);
        this.codeLabel.Size = new System.Drawing.Size(98, 18);
        this.codeLabel.TabIndex = 0;
        this.codeLabel.Text = StringResolver.sen(-1292801156);
        this.codeTextEdit.Location = new System.Drawing.Point(116, 22);
        this.codeTextEdit.Name = StringResolver.sen(-1292037875);
        this.codeTextEdit.Properties.MaxLength = 40;
        this.codeTextEdit.Size = new System.Drawing.Size(150, 20);
        this.codeTextEdit.TabIndex = 1;
        this.detailTextEdit.Location = new System.Drawing.Point(116, 122);
        this.detailTextEdit.Name = StringResolver.sen(-1292037858);
        this.detailTextEdit.Properties.AccessibleDescription = "";
        this.detailTextEdit.Properties.AccessibleName = "";
        this.detailTextEdit.Size = new System.Drawing.Size(150, 20);
        this.detailTextEdit.TabIndex = 7;
        this.detailLabel.Location = new System.Drawing.Point(12, 122);
        this.detailLabel.Name = StringResolver.sen(-1292799852);
        this.detailLabel.Size = new System.Drawing.Size(98, 18);
        this.detailLabel.TabIndex = 6;
        this.detailLabel.Text = StringResolver.sen(-1292037856);
        this.detailLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.optionLabel.Location = new System.Drawing.Point(12, 58);
        this.optionLabel.Name = StringResolver.sen(-1292809285);
        this.optionLabel.Size = new System.Drawing.Size(98, 18);
        this.optionLabel.TabIndex = 2;
        this.optionLabel.Text = StringResolver.sen(-1292037840);
        this.optionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.optionComboBox.Location = new System.Drawing.Point(116, 58);
        this.optionComboBox.Name = StringResolver.sen(-1292034355);
        this.optionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.optionComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.optionComboBox.Properties.ValidateOnEnterKey = true;
        this.optionComboBox.Size = new System.Drawing.Size(150, 20);
        this.optionComboBox.TabIndex = 3;
        this.extraTextEdit.Location = new System.Drawing.Point(116, 148);
        this.extraTextEdit.Name = StringResolver.sen(-1292034344);
        this.extraTextEdit.Properties.AccessibleDescription = "";
        this.extraTextEdit.Properties.AccessibleName = "";
        this.extraTextEdit.Size = new System.Drawing.Size(150, 20);
        this.extraTextEdit.TabIndex = 9;
        this.extraLabel.Location = new System.Drawing.Point(12, 148);
        this.extraLabel.Name = StringResolver.sen(-1292808902);
        this.extraLabel.Size = new System.Drawing.Size(98, 18);
        this.extraLabel.TabIndex = 8;
        this.extraLabel.Text = StringResolver.sen(-1292034323);
        this.extraLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.dateEdit.EditValue = null;
        this.dateEdit.Location = new System.Drawing.Point(116, 84);
        this.dateEdit.Name = StringResolver.sen(-1292177311);
        this.dateEdit.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dateEdit.Properties.Appearance.Options.UseFont = true;
        this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateEdit.Properties.ValidateOnEnterKey = true;
        this.dateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateEdit.Size = new System.Drawing.Size(150, 20);
        this.dateEdit.TabIndex = 5;
        this.dateLabel.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dateLabel.Location = new System.Drawing.Point(12, 84);
        this.dateLabel.Name = StringResolver.sen(-1292809245);
        this.dateLabel.Size = new System.Drawing.Size(98, 18);
        this.dateLabel.TabIndex = 4;
        this.dateLabel.Text = StringResolver.sen(-1292034305);
        this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.closeButton.Image = global::iResLib.Properties.Resources.Tutup_16;
        this.closeButton.Location = new System.Drawing.Point(236, 190);
        this.closeButton.Name = StringResolver.sen(-1292806773);
        this.closeButton.Size = new System.Drawing.Size(84, 30);
        this.closeButton.TabIndex = 11;
        this.closeButton.Text = StringResolver.sen(-1292806758);
        this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
        this.saveButton.Image = global::iResLib.Properties.Resources.save;
        this.saveButton.Location = new System.Drawing.Point(146, 190);
        this.saveButton.Name = StringResolver.sen(-1292825510);
        this.saveButton.Size = new System.Drawing.Size(84, 30);
        this.saveButton.TabIndex = 10;
        this.saveButton.Text = StringResolver.sen(-1292825494);
        this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(332, 231);
        this.Controls.Add(this.dateEdit);
        this.Controls.Add(this.dateLabel);
        this.Controls.Add(this.extraTextEdit);
        this.Controls.Add(this.extraLabel);
        this.Controls.Add(this.optionLabel);
        this.Controls.Add(this.optionComboBox);
        this.Controls.Add(this.detailTextEdit);
        this.Controls.Add(this.detailLabel);
        this.Controls.Add(this.codeTextEdit);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.codeLabel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.sen(-1292034422);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292034400);
        this.Load += new System.EventHandler(this.EntryEditForm2_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EntryEditForm2_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.codeTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.detailTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.optionComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.extraTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).EndInit();
        this.ResumeLayout(false);

    }

    private DataAccess dataAccess;
    private DataHelper.EditMode editMode;
    private string recordKey = string.Empty;
    /// <summary>
    /// Set in both constructors but not read by any method of this form.
    /// </summary>
    private PriceCalculator priceCalculator;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.SimpleButton saveButton;
    private DevExpress.XtraEditors.TextEdit codeTextEdit;
    private DevExpress.XtraEditors.LabelControl codeLabel;
    private DevExpress.XtraEditors.TextEdit detailTextEdit;
    private System.Windows.Forms.Label detailLabel;
    private System.Windows.Forms.Label optionLabel;
    private DevExpress.XtraEditors.ComboBoxEdit optionComboBox;
    private DevExpress.XtraEditors.TextEdit extraTextEdit;
    private System.Windows.Forms.Label extraLabel;
    private DevExpress.XtraEditors.DateEdit dateEdit;
    private System.Windows.Forms.Label dateLabel;
}
