/*
 * A WinForms dialog that adds a new record or edits an existing one with three inputs: a code, a
 * name and a type. The constructor picks the mode, and Load clears the fields and, in edit mode,
 * fills them from the row keyed by the given code. Save checks that no field is blank, then builds
 * an insert or an update on the shared DataAccess object and runs it. When Execute returns 0, the
 * dialog writes an audit entry, reloads any open list forms and confirms to the user. originalCode
 * links loading and updating, because it is the key the update matches on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

public sealed class RecordEditForm : XtraForm
{
    private DataAccess dataAccess;
    private DataTable dataTable = new DataTable(StringResolver.Get(-1292780233));
    private DefaultOptions defaultOptions;
    private ComboBinder comboBinder;
    /// <summary>
    /// Holds the key of the record being edited. It is the parameter for the load query and the
    /// value in the update's condition, and it is empty in add mode.
    /// </summary>
    private string originalCode = string.Empty;
    /// <summary>
    /// Read from the loaded row. When false, every input is disabled and Save is hidden.
    /// </summary>
    private bool isEditable = true;
    private PriceCalculator priceCalculator;
    /// <summary>
    /// Set only by the constructors: the parameterless one gives Add, and the one taking a code
    /// gives Edit.
    /// </summary>
    private DataHelper.EditMode editMode;
    /// <summary>
    /// Passed through as the last argument of each audit entry.
    /// </summary>
    public string logSource = string.Empty;

    private void RecordEditForm_Load(object sender, EventArgs e)
    {
        // Clearing the fields first means an add-mode dialog opens blank, with the default type
        // already selected.
        ResetFields();
        if (editMode == DataHelper.EditMode.Edit)
        {
            LoadRecord();
        }
    }

    /// <summary>
    /// Puts the inputs back to an editable, empty state. The combo list is cleared before the three
    /// entries are added, so repeated calls never duplicate them.
    /// </summary>
    private void ResetFields()
    {
        codeEdit.Enabled = true;
        nameEdit.Enabled = true;
        typeCombo.Enabled = true;
        saveButton.Visible = true;
        codeEdit.EditValue = string.Empty;
        nameEdit.EditValue = string.Empty;
        typeCombo.Properties.Items.Clear();
        typeCombo.Properties.Items.Add(StringResolver.Get(-1292819747));
        typeCombo.Properties.Items.Add(StringResolver.Get(-1292819731));
        typeCombo.Properties.Items.Add(StringResolver.Get(-1292819761));
        typeCombo.EditValue = StringResolver.Get(-1292819761);
    }

    private void LockFields()
    {
        codeEdit.Enabled = false;
        nameEdit.Enabled = false;
        typeCombo.Enabled = false;
        saveButton.Visible = false;
    }

    private void LoadRecord()
    {
        // This local table hides the field of the same name, and FillTable supplies the result
        // through its ref argument.
        DataTable dataTable = new DataTable(StringResolver.Get(-1292822807));
        dataAccess = new DataAccess(AppContext.ConnectionString);
        dataAccess.SetQuery(StringResolver.Get(-1292780858));
        dataAccess.AddParameter(StringResolver.Get(-1292780913), originalCode);
        dataTable = null;
        int result = dataAccess.FillTable(StringResolver.Get(-1292780901), ref dataTable, true);


        // A positive result from FillTable ends the load and leaves the fields as ResetFields set
        // them.
        if (result > 0) return;

        ResetFields();
        if (dataTable != null)
        {
            if (dataTable.Rows.Count > 0)
            {
                DataRow dataRow = dataTable.Rows[0];
                codeEdit.EditValue = DataHelper.ToText(dataRow[StringResolver.Get(-1292812840)]);
                nameEdit.EditValue = DataHelper.ToText(dataRow[StringResolver.Get(-1292812809)]);
                typeCombo.EditValue = DataHelper.ToText(dataRow[StringResolver.Get(-1292780875)]);
                isEditable = DataHelper.ToBool(dataRow[StringResolver.Get(-1292780991)]);
                if (!isEditable)
                {
                    LockFields();
                }
                // The key is taken from the loaded value, so the update's condition matches the
                // row exactly as it is stored.
                originalCode = codeEdit.Text;
            }
        }
    }

    private void SaveRecord()
    {
        // Starts at -1, so an exception from Execute leaves a non-zero value and takes the failure
        // branch. Only a return of 0 counts as success.
        int num = -1;
        string text = string.Empty;

        // Each of the three checks stops at the first blank field, after a warning and a focus
        // change, so nothing is written.
        if (codeEdit.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Get(-1292780973), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            codeEdit.Focus();
            return;
        }

        if (nameEdit.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Get(-1292780940), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            nameEdit.Focus();
            return;
        }

        if (typeCombo.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Get(-1292781047), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            codeEdit.Focus();
            return;
        }

        if (editMode == DataHelper.EditMode.Add)
        {
            dataAccess.BeginCommand(DataAccess.CommandKind.Insert, StringResolver.Get(-1292781008));
            dataAccess.AddInsertField(StringResolver.Get(-1292812840), codeEdit.EditValue);
            dataAccess.AddInsertField(StringResolver.Get(-1292812809), nameEdit.EditValue);
            dataAccess.AddInsertField(StringResolver.Get(-1292780875), typeCombo.EditValue);
            // New records are always stored with the editable flag set.
            dataAccess.AddInsertField(StringResolver.Get(-1292780991), true);
            try
            {
                num = -1;
                num = dataAccess.Execute();
            }
            catch (DataAccessException ex)
            {
                // The exception text is kept for the failure dialog below instead of being
                // rethrown.
                text = text + ex.Message + StringResolver.Get(-1292826408);
            }

            if (num == 0)
            {
                AuditLog.Write(AuditLog.AuditModule.MasterData, StringResolver.Get(-1292780597), StringResolver.Get(-1292780573), string.Empty, codeEdit.EditValue.ToString(), string.Empty, AuditLog.AuditSource.Desktop, AccessChecker.UserId, AppSettings.ComputerName, DataHelper.GetIpAddress(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, logSource);
                RefreshListForms();
                MessageBox.Show(string.Format(StringResolver.Get(-1292780657), codeEdit.Text), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After a successful insert, the form is cleared and the key is emptied, so the
                // next save is another insert of new input.
                ResetFields();
                originalCode = string.Empty;
            }
            else
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292780612), codeEdit.Text), text);
            }
        }
        else if (editMode == DataHelper.EditMode.Edit)
        {
            dataAccess.BeginCommand(DataAccess.CommandKind.Update, StringResolver.Get(-1292781008));
            dataAccess.AddUpdateField(StringResolver.Get(-1292812840), codeEdit.EditValue);
            dataAccess.AddUpdateField(StringResolver.Get(-1292812809), nameEdit.EditValue);
            dataAccess.AddUpdateField(StringResolver.Get(-1292780875), typeCombo.EditValue);
            dataAccess.AddUpdateField(StringResolver.Get(-1292780991), true);
            // The row is matched on its stored key, originalCode, not on the code now typed, so a
            // record whose code was changed is still found.
            dataAccess.AddCondition(StringResolver.Get(-1292812840), StringResolver.Get(-1292828373), originalCode, string.Empty);
            try
            {
                num = -1;
                num = dataAccess.Execute();
            }
            catch (DataAccessException ex2)
            {
                text = text + ex2.Message + StringResolver.Get(-1292826408);
            }

            if (num == 0)
            {
                AuditLog.Write(AuditLog.AuditModule.MasterData, StringResolver.Get(-1292780597), StringResolver.Get(-1292780690), string.Empty, codeEdit.EditValue.ToString(), string.Empty, AuditLog.AuditSource.Desktop, AccessChecker.UserId, AppSettings.ComputerName, DataHelper.GetIpAddress(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, logSource);
                RefreshListForms();
                MessageBox.Show(string.Format(StringResolver.Get(-1292780657), codeEdit.Text), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // After a rename, this moves the key to the new code, so a second save from the
                // same dialog still matches the row.
                originalCode = codeEdit.Text;
            }
            else
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292780612), codeEdit.Text), text);
            }
        }
        codeEdit.Focus();
    }

    /// <summary>
    /// Reloads each open form whose Name matches the resolved string. A matching form is assumed to
    /// be a RecordListForm for the cast.
    /// </summary>
    private void RefreshListForms()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.Get(-1292780788)))
            {
                ((RecordListForm)form).LoadData();
            }
        }
    }

    public RecordEditForm()
    {
        InitializeComponent();
        // This instance serves inserts. In edit mode, LoadRecord replaces it with a new one before
        // any save.
        dataAccess = new DataAccess(AppContext.ConnectionString);
        defaultOptions = new DefaultOptions();
        comboBinder = new ComboBinder(AppContext.ConnectionString);
        editMode = DataHelper.EditMode.Add;
        originalCode = string.Empty;
        isEditable = true;
        priceCalculator = new PriceCalculator(AppContext.ConnectionString);
    }

    public RecordEditForm(string code)
    {
        InitializeComponent();
        dataAccess = new DataAccess(AppContext.ConnectionString);
        defaultOptions = new DefaultOptions();
        comboBinder = new ComboBinder(AppContext.ConnectionString);
        editMode = DataHelper.EditMode.Edit;
        // The code given here is both the key for loading and the first value of the update's
        // condition.
        originalCode = code;
        isEditable = true;
        priceCalculator = new PriceCalculator(AppContext.ConnectionString);
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
        SaveRecord();
    }

    private void RecordEditForm_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void RecordEditForm_Shown(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.Ready);
    }

    private void RecordEditForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        // Only managed components are released, and only on an explicit dispose.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The length limits on the code and name inputs bound what can be saved.
    /// HideTextEditor stops typing in the type combo, so only the listed entries can be chosen. The
    /// cancel button is the form's CancelButton, so Escape closes the dialog. The save button has
    /// no DialogResult, so the dialog stays open after saving.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RecordEditForm));
        nameLabel = new LabelControl();
        codeLabel = new LabelControl();
        nameEdit = new TextEdit();
        codeEdit = new TextEdit();
        typeLabel = new LabelControl();
        cancelButton = new SimpleButton();
        saveButton = new SimpleButton();
        typeCombo = new ComboBoxEdit();
        ((ISupportInitialize)nameEdit.Properties).BeginInit();
        ((ISupportInitialize)codeEdit.Properties).BeginInit();
        ((ISupportInitialize)typeCombo.Properties).BeginInit();
        SuspendLayout();
        nameLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        nameLabel.AutoSizeMode = LabelAutoSizeMode.None;
        nameLabel.Location = new Point(10, 49);
        nameLabel.Name = StringResolver.Get(-1292816509);
        nameLabel.Size = new Size(100, 13);
        nameLabel.TabIndex = 2;
        nameLabel.Text = StringResolver.Get(-1292780763);
        codeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        codeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        codeLabel.Location = new Point(10, 25);
        codeLabel.Name = StringResolver.Get(-1292816460);
        codeLabel.Size = new Size(100, 13);
        codeLabel.TabIndex = 0;
        codeLabel.Text = StringResolver.Get(-1292791353);
        nameEdit.Location = new Point(116, 48);
        nameEdit.Name = StringResolver.Get(-1292789602);
        nameEdit.Properties.MaxLength = 99;
        nameEdit.Size = new Size(265, 20);
        nameEdit.TabIndex = 3;
        codeEdit.Location = new Point(116, 22);
        codeEdit.Name = StringResolver.Get(-1292780737);
        codeEdit.Properties.MaxLength = 29;
        codeEdit.Size = new Size(265, 20);
        codeEdit.TabIndex = 1;
        typeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        typeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        typeLabel.Location = new Point(10, 77);
        typeLabel.Name = StringResolver.Get(-1292816746);
        typeLabel.Size = new Size(100, 13);
        typeLabel.TabIndex = 4;
        typeLabel.Text = StringResolver.Get(-1292816734);
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292806658));
        cancelButton.Location = new Point(297, 122);
        cancelButton.Name = StringResolver.Get(-1292806773);
        cancelButton.Size = new Size(84, 24);
        cancelButton.TabIndex = 9;
        cancelButton.Text = StringResolver.Get(-1292806758);
        cancelButton.Click += CancelButton_Click;
        saveButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292816685));
        saveButton.Location = new Point(207, 122);
        saveButton.Name = StringResolver.Get(-1292825510);
        saveButton.Size = new Size(84, 24);
        saveButton.TabIndex = 8;
        saveButton.Text = StringResolver.Get(-1292825494);
        saveButton.Click += SaveButton_Click;
        typeCombo.Location = new Point(116, 74);
        typeCombo.Name = StringResolver.Get(-1292816647);
        typeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(
                DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        typeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        typeCombo.Size = new Size(265, 20);
        typeCombo.TabIndex = 83;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = cancelButton;
        base.ClientSize = new Size(413, 158);
        base.Controls.Add(typeCombo);
        base.Controls.Add(typeLabel);
        base.Controls.Add(codeEdit);
        base.Controls.Add(nameEdit);
        base.Controls.Add(cancelButton);
        base.Controls.Add(saveButton);
        base.Controls.Add(codeLabel);
        base.Controls.Add(nameLabel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.Icon = (Icon)componentResourceManager.GetObject(StringResolver.Get(-1292825111));
        base.KeyPreview = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringResolver.Get(-1292781373);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        Text = StringResolver.Get(-1292781350);
        FormClosing += RecordEditForm_FormClosing;
        Load += RecordEditForm_Load;
        Shown += RecordEditForm_Shown;
        KeyDown += RecordEditForm_KeyDown;
        ((ISupportInitialize)nameEdit.Properties).EndInit();
        ((ISupportInitialize)codeEdit.Properties).EndInit();
        ((ISupportInitialize)typeCombo.Properties).EndInit();
        ResumeLayout(false);
    }

    private IContainer components;
    private SimpleButton cancelButton;
    private SimpleButton saveButton;
    private TextEdit codeEdit;
    private TextEdit nameEdit;
    private LabelControl codeLabel;
    private LabelControl nameLabel;
    private LabelControl typeLabel;
    private ComboBoxEdit typeCombo;
}
