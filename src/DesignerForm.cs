/*
 * A dialog for adding or editing one row of the pos_partner_type table, which holds a code and a
 * description. The constructor used sets the mode: Add, or Edit for a given key. On load, Edit
 * mode reads that key's row into the text boxes. Save checks the inputs, then inserts or updates
 * through the shared DataAccess builder. After a successful save it writes an audit entry and
 * reloads any open form named "apsPartnerType".
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

public sealed class DesignerForm : DevExpress.XtraEditors.XtraForm
{
    private DataTable dt = new DataTable("");
    private DataAccess f;
    private DataHelper.EditMode Mode;
    /// <summary>
    /// Key of the record being edited. It is empty in Add mode and is used as the update's WHERE
    /// value and as the edit audit key.
    /// </summary>
    private string AcRef = string.Empty;
    /// <summary>
    /// Public text passed as the last argument of every audit entry this form writes.
    /// </summary>
    public string Note = string.Empty;
    private PriceCalculator p;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraEditors.TextEdit txtCode;
    private DevExpress.XtraEditors.TextEdit txtName;
    private DevExpress.XtraEditors.LabelControl lblCode;
    private DevExpress.XtraEditors.LabelControl lblName;

    public DesignerForm()
	{
        InitializeComponent();

		f = new DataAccess(AppContext.CurrentUser);
        Mode = DataHelper.EditMode.Add;
        AcRef = "";
        p = new PriceCalculator(AppContext.CurrentUser);
	}

    /// <summary>
    /// Opens in Edit mode; partnerCode is the key that is loaded and later updated.
    /// </summary>
    public DesignerForm(string partnerCode)
	{
        InitializeComponent();

		f = new DataAccess(AppContext.CurrentUser);
        Mode = DataHelper.EditMode.Edit;
        AcRef = partnerCode;
        p = new PriceCalculator(AppContext.CurrentUser);
	}

    /// <summary>
    /// Fields are cleared first, so in Edit mode they only show data when a matching row is found.
    /// </summary>
    private void DesignerForm_Load(object sender, System.EventArgs e)
	{
		ClearEditControl();
        if (Mode == DataHelper.EditMode.Edit)
            LoadEditData();

    }

    void ClearEditControl()
    {
        txtCode.EditValue = string.Empty;
        txtName.EditValue = string.Empty;            
    }

    /// <summary>
    /// Builds a SELECT on a newly created DataAccess, with AcRef passed as a separate value
    /// argument to Add.
    /// </summary>
    private void LoadEditData()
    { DataTable dt = new DataTable("");
        f = new DataAccess(AppContext.CurrentUser);
        f.Add("SELECT * FROM pos_partner_type ");
        f.Add(" WHERE partner_type=", AcRef);
        dt = null;
        // A positive return from ExecQuery returns at once, leaving the fields as Load cleared
        // them.
        if (f.ExecQuery(StringResolver.sen(-1292632821), ref dt, true) > 0)
            return;

        ClearEditControl();
        if (dt == null) return;

        // Only the first returned row is read; with no rows the fields stay empty.
        if (dt.Rows.Count > 0)
        {
            DataRow r = dt.Rows[0];
            txtCode.EditValue =DataHelper.ToText(r["partner_type"]);
            txtName.EditValue =DataHelper.ToText(r["description"]);
                
        }
    }

    private void ScrSave()
    {
		int sqlResult = -1; string sqlError = string.Empty;

        // Trim makes a whitespace-only entry count as blank. The code is checked before the
        // description, and the first blank field gets focus.
        if (txtCode.Text.Trim().Equals(string.Empty))
		{
            MessageBox.Show("Please input partner type", AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtCode.Focus();
            return;
        }
        if (txtName.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show("Please input description", AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtName.Focus();
            return;

        }           
        
        // Insert path: success means Run returned 0. If Run throws DataAccessException, sqlResult
        // stays -1 and the message is collected in sqlError for the failure dialog.
        if (Mode == DataHelper.EditMode.Add)
        {
            f.Add(DataAccess.CommandKind.Insert, "pos_partner_type");
            f.AddPar("partner_type", txtCode.EditValue);
            f.AddPar("description", txtName.EditValue);
            

            try
            {
                sqlResult = -1;
                sqlResult = f.Run();
            }
            catch (DataAccessException ex) { sqlError = sqlError + ex.Message + ";"; }

            if (sqlResult == 0)
            {
                AuditLog.SaveLog(AuditLog.TelemetryEvent.Penjualan, txtCode.Text.Trim(), "ADD Partner Type", AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, Note);
                refreshGrid();
                MessageBox.Show(string.Format("Transaction Success \n\n Save Partner Code {0} Successfully",  txtCode.Text), AppInfo.ProductName, MessageBoxButtons.OK,  MessageBoxIcon.Information);
                // Clearing the fields and AcRef readies the dialog for another entry; Mode stays
                // Add.
                ClearEditControl();
                AcRef = ""; 
            }
            else
            {
                DialogLauncher.ShowMessageDialog(String.Format("Transaction failed\n\nError saving to database {0} failed", txtCode.Text), sqlError);
            }                
        }

        else if (Mode == DataHelper.EditMode.Edit)
        {
            // Both columns are set, so the code itself can be renamed. The WHERE clause matches
            // the old key held in AcRef.
            f.Add(DataAccess.CommandKind.Update, "pos_partner_type");
            f.SetPar("partner_type", txtCode.EditValue);
            f.SetPar("description", txtName.EditValue);
            

            f.AddWhere("partner_type", StringResolver.sen(-1292828373), AcRef, "");

            try
            {
                sqlResult = -1;
                sqlResult = f.Run();
            }
            catch (DataAccessException ex) { sqlError = sqlError + ex.Message + ";"; }

            if (sqlResult == 0)
            {
                // The audit records AcRef, the key as it was before this update.
                AuditLog.SaveLog(AuditLog.TelemetryEvent.Penjualan, AcRef, "Edit Partner Type", AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, Note);
                refreshGrid();
                MessageBox.Show(string.Format("Transaction Success \n\n Save Partner Code {0} Successfully", txtCode.Text), AppInfo.ProductName, MessageBoxButtons.OK,  MessageBoxIcon.Information);
                // AcRef moves to the saved code so a later save targets the renamed row. For
                // example, editing "A" to "B" makes the next update match "B".
                AcRef = txtCode.Text;
            }
            else
            {
                DialogLauncher.ShowMessageDialog(String.Format("Transaction failed\n\nError saving to database {0} failed", txtCode.Text), sqlError);
            } 

        }

        txtCode.Focus();

    }

    /// <summary>
    /// Walks all open forms and, for each one whose Name is "apsPartnerType", casts it to
    /// RecordPickerForm2 and reloads its records.
    /// </summary>
    private void refreshGrid()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            System.Windows.Forms.Form app=Application.OpenForms[i];
            if (app.Name.Equals("apsPartnerType"))
            { ((RecordPickerForm2)app).RefreshRecords(); }
        }
    }

    void btnSave_Click(object sender,EventArgs e)
    {
        ScrSave();
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so the form sees keys before its controls. Enter
    /// is turned into Tab to move focus, F11 saves, and F12 or Ctrl+End closes. End without Ctrl
    /// does nothing.
    /// </summary>
    private void DesignerForm_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send("{TAB}");
        }
        if (e.KeyCode == Keys.End)
        {
            if (e.Control == true)
            { btnCancel_Click(null, null); }
        }
        else if (e.KeyCode == Keys.F11 )
        {
            btnSave_Click(null, null);
        }
        else if (e.KeyCode == Keys.F12 )
        {
            btnCancel_Click(null, null);
        }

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
    /// Designer layout: tab order runs code (0), description (1), Save (5), Cancel (6). The text
    /// boxes cap input at 49 and 249 characters, and control names and captions come from
    /// StringResolver.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerForm));
        this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
        this.btnSave = new DevExpress.XtraEditors.SimpleButton();
        this.lblName = new DevExpress.XtraEditors.LabelControl();
        this.lblCode = new DevExpress.XtraEditors.LabelControl();
        this.txtName = new DevExpress.XtraEditors.TextEdit();
        this.txtCode = new DevExpress.XtraEditors.TextEdit();
        ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.btnCancel.Location = new System.Drawing.Point(236, 86);
        this.btnCancel.Name = StringResolver.sen(-1292806773);
        this.btnCancel.Size = new System.Drawing.Size(84, 24);
        this.btnCancel.TabIndex = 6;
        this.btnCancel.Text = StringResolver.sen(-1292806758);
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // btnSave
        // 
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.btnSave.Location = new System.Drawing.Point(146, 86);
        this.btnSave.Name = StringResolver.sen(-1292825510);
        this.btnSave.Size = new System.Drawing.Size(84, 24);
        this.btnSave.TabIndex = 5;
        this.btnSave.Text = StringResolver.sen(-1292825494);
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // lblName
        // 
        this.lblName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblName.Location = new System.Drawing.Point(10, 49);
        this.lblName.Name = StringResolver.sen(-1292816509);
        this.lblName.Size = new System.Drawing.Size(100, 13);
        this.lblName.TabIndex = 8;
        this.lblName.Text = StringResolver.sen(-1292707219);
        // 
        // lblCode
        // 
        this.lblCode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblCode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblCode.Location = new System.Drawing.Point(10, 25);
        this.lblCode.Name = StringResolver.sen(-1292816460);
        this.lblCode.Size = new System.Drawing.Size(100, 13);
        this.lblCode.TabIndex = 7;
        this.lblCode.Text = StringResolver.sen(-1292791353);
        // 
        // txtName
        // 
        this.txtName.Location = new System.Drawing.Point(116, 48);
        this.txtName.Name = StringResolver.sen(-1292789602);
        this.txtName.Properties.MaxLength = 249;
        this.txtName.Size = new System.Drawing.Size(179, 20);
        this.txtName.TabIndex = 1;
        // 
        // txtCode
        // 
        this.txtCode.Location = new System.Drawing.Point(116, 22);
        this.txtCode.Name = StringResolver.sen(-1292780737);
        this.txtCode.Properties.MaxLength = 49;
        this.txtCode.Size = new System.Drawing.Size(104, 20);
        this.txtCode.TabIndex = 0;
        // 
        // DesignerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(332, 122);
        this.Controls.Add(this.txtCode);
        this.Controls.Add(this.txtName);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.lblCode);
        this.Controls.Add(this.lblName);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.sen(-1292707322);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292707319);
        this.Load += new System.EventHandler(this.DesignerForm_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DesignerForm_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
        this.ResumeLayout(false);
    }

}
