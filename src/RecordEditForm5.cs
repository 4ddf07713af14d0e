/*
 * A dialog that adds or edits one record with a code, a name, a department lookup and a position
 * lookup. The constructor sets the mode and the key being edited. Load prepares the lookups and,
 * in edit mode only, fills the controls from the first row found. Saving starts from the save
 * button or F11. It checks the four fields in order, then runs the command kind that matches the
 * mode. On success it writes an audit entry, refreshes matching open list forms and shows a
 * message; on failure it shows the collected error text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;

public sealed partial class RecordEditForm5 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// LoadData replaces this instance, so SaveData uses whichever instance was created last.
    /// </summary>
    DataAccess dataAccess;
    DefaultOptions defaultOptions;
    ComboBinder comboBinder;
    PriceCalculator priceCalculator;
    
    private System.Data.DataTable dataTable = new System.Data.DataTable(StringResolver.sen(-1292780233));
    /// <summary>
    /// Key of the record being edited: empty in add mode, and the value passed to both the load
    /// query and the update's where clause.
    /// </summary>
    private string editingCode = String.Empty;
    private DataHelper.EditMode editMode;
    public string applicationVersion = String.Empty;
    /// <summary>
    /// Opens the form in add mode with no key.
    /// </summary>
    public RecordEditForm5()
    {
        InitializeComponent();

        dataAccess = new DataAccess(AppContext.CurrentUser);
        defaultOptions = new DefaultOptions();
        comboBinder = new ComboBinder(AppContext.CurrentUser);
        editMode = DataHelper.EditMode.AddNew;
        editingCode = String.Empty;
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }
    /// <summary>
    /// Opens the form in edit mode; _id becomes the key that LoadData queries by.
    /// </summary>
    public RecordEditForm5(string _id)
    {
        InitializeComponent();

        dataAccess = new DataAccess(AppContext.CurrentUser);
        defaultOptions = new DefaultOptions();
        comboBinder = new ComboBinder(AppContext.CurrentUser);
        editMode = DataHelper.EditMode.Edit;
        editingCode = _id;
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }
    private void RecordEditForm5_Load(object sender, EventArgs e)
    {
        // Runs before LoadData so the lookups are set up before LoadData assigns their EditValue.
        lkp_Load();
        if (editMode == DataHelper.EditMode.Edit)
        {
            LoadData();
        }
    }
    /// <summary>
    /// Clears both text boxes and configures both lookups through aeyl. Only the last argument
    /// differs: false for Manager or Admin access, true for every other mode.
    /// </summary>
    private void lkp_Load()
    {
        txt_ma.EditValue = string.Empty;
        txt_ten.EditValue = string.Empty;
        // lkp_phongban
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Manager || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Admin)
        {
            defaultOptions.aeyl(lkp_phongban, string.Empty, true, false);
            defaultOptions.aeyl(lkp_chucvu, string.Empty, true, false);
        }
        else
        {
            defaultOptions.aeyl(lkp_phongban, string.Empty, true, true);
            defaultOptions.aeyl(lkp_chucvu, string.Empty, true, true);
        }
    }
    private void LoadData()
    {
        DataTable tableData = new System.Data.DataTable(StringResolver.sen(-1292822807));
        dataAccess = new DataAccess(AppContext.CurrentUser);

        // Nếu là sửa
        dataAccess.SetQuery(StringResolver.sen(-1292659805));
        dataAccess.AddParameter(StringResolver.sen(-1292659880), editingCode);
        // Set to null so that Fill supplies the table through the ref argument.
        tableData = null;

        // A positive return from Fill ends the load, leaving the controls as lkp_Load cleared
        // them.
        if (dataAccess.Fill(StringResolver.sen(-1292780901), ref tableData, true) > 0)
        {
            return;
        }
        // Called again, which clears the text boxes once more before the row values are written.
        lkp_Load();

        if (tableData == null)
        {
            return;
        }
        // Only the first row is used; with zero rows every field stays empty.
        if (tableData.Rows.Count > 0)
        {
            DataRow ro = tableData.Rows[0];
            txt_ma.EditValue = DataHelper.ToText(ro[StringResolver.sen(-1292883347)]);
            txt_ten.EditValue = DataHelper.ToText(ro[StringResolver.sen(-1292659421)]);
            lkp_phongban.EditValue = DataHelper.ToText(ro[StringResolver.sen(-1292659864)]);
            lkp_chucvu.EditValue = DataHelper.ToText(ro[StringResolver.sen(-1292659843)]);
            // Taken from the shown code, so a later update targets the record that was loaded.
            editingCode = txt_ma.Text;
        }
    }
    private void SaveData()
    {
        // Starts at -1, so an exception from ExecuteCommand leaves a non-zero result and leads to
        // the failure branch. Only 0 counts as success.
        int result = -1;
        string errmessage = String.Empty;

        // Fields are checked in this order and the first empty one stops the save. Text that is
        // only spaces counts as empty because of Trim.
        if (txt_ma.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292780973), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txt_ma.Focus(); return;
        }
        else if (txt_ten.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292780940), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txt_ten.Focus(); return;
        }
        else if (lkp_phongban.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292659954), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            lkp_phongban.Focus(); return;
        }
        else if (lkp_chucvu.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292659906), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            lkp_chucvu.Focus(); return;
        }

        if (editMode == DataHelper.EditMode.AddNew)
        {
            // Khoi tao cau SQL
            dataAccess.BeginCommand(DataAccess.CommandKind.generatesql, StringResolver.sen(-1292883366));

            dataAccess.AddParameter(StringResolver.sen(-1292883347), txt_ma.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292659421), txt_ten.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292659864), lkp_phongban.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292659843), lkp_chucvu.EditValue);

            // Only DataAccessException is caught; its message is appended to errmessage for the
            // failure dialog, and any other exception propagates.
            try { result = dataAccess.ExecuteCommand(); }
            catch (DataAccessException ex) { errmessage = errmessage + ex.Message + StringResolver.sen(-1292826408); }
            if (result == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Catalog, txt_ma.EditValue.ToString(),
                    StringResolver.sen(-1292660114), AuditLog.AuditSource.Insert,
                    AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now,
                    AppInfo.ProductName, Application.ProductVersion, applicationVersion);

                // Runs after the audit entry and before the message box, so open lists are
                // refreshed by the time the user sees the message.
                Action();
                MessageBox.Show(string.Format(StringResolver.sen(-1292660497), txt_ma.Text), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clears the inputs so another record can be entered; editMode stays AddNew.
                lkp_Load();

                editingCode = String.Empty;
            }
            else
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292660597), txt_ma.Text), errmessage);
            }
        }
        else if (editMode == DataHelper.EditMode.Edit)
        {
            // Khoi tao cau SQL
            dataAccess.BeginCommand(DataAccess.CommandKind.updatesql, StringResolver.sen(-1292883366));

            dataAccess.AddParameter(StringResolver.sen(-1292883347), txt_ma.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292659421), txt_ten.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292659864), lkp_phongban.EditValue);
            dataAccess.AddParameter(StringResolver.sen(-1292659843), lkp_chucvu.EditValue);

            // Matches on editingCode rather than the current text, so editing the code field
            // changes the code of the loaded record instead of matching a different one.
            dataAccess.AddWhere(StringResolver.sen(-1292883347), StringResolver.sen(-1292828373), editingCode, string.Empty);

            try { result = dataAccess.ExecuteCommand(); }
            catch (DataAccessException ex) { errmessage = errmessage + ex.Message + StringResolver.sen(-1292826408); }
            if (result == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Catalog, txt_ma.EditValue.ToString(),
                    StringResolver.sen(-1292660103), AuditLog.AuditSource.Update,
                    AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now,
                    AppInfo.ProductName, Application.ProductVersion, applicationVersion);

                Action();
                MessageBox.Show(string.Format(StringResolver.sen(-1292660497), txt_ma.Text), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Follows the saved code, so the next save in this session matches the row as it
                // now stands.
                editingCode = txt_ma.Text;
            }
            else
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292660597), txt_ma.Text), errmessage);
            }
        }

        // Reached after every save attempt that passed validation, whether it succeeded or failed.
        txt_ma.Focus();
    }
    /// <summary>
    /// Walks Application.OpenForms by index, and for each form whose Name matches the resolved
    /// string, casts it to ItemListForm and calls ReloadGrid.
    /// </summary>
    private void Action()
    {
        for (int n1 = 0; n1 < Application.OpenForms.Count; n1++)
        {
            Form fr = Application.OpenForms[n1];
            if (fr.Name.Equals(StringResolver.sen(-1292659970)))
            {
                ((ItemListForm)fr).ReloadGrid();
            }
        }
    }

    private void btn_Bonus_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    private void btn_Function_Click(object sender, EventArgs e)
    {
        SaveData();
    }
    /// <summary>
    /// KeyPreview is on, so the form sees these keys before the focused control does. Return sends
    /// a key sequence through SendKeys, Ctrl+End closes the form and F11 saves. The click handlers
    /// are called with null arguments, which they do not read.
    /// </summary>
    private void RecordEditForm5_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }

        if (e.KeyCode == Keys.End)
        {
            if (e.Control)
            {
                btn_Bonus_Click(null, null);
            }
        }
        else if (e.KeyCode == Keys.F11)
        {
            btn_Function_Click(null, null);
        }
    }
    private void RecordEditForm5_Shown(object sender, System.EventArgs e)
    {
        // Shows a status message while the dialog is open; FormClosing clears it.
        DataHelper.SetStatus(Messages.vaz);
    }
    private void RecordEditForm5_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    /// <summary>
    /// Reapplies the same lookup setup as lkp_Load each time the department lookup gains focus, but
    /// leaves the text boxes untouched.
    /// </summary>
    private void lkp_phongban_Enter(object sender, EventArgs e)
    {
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Manager || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Admin)
        {
            defaultOptions.aeyl(lkp_phongban, string.Empty, true, false);
            defaultOptions.aeyl(lkp_chucvu, string.Empty, true, false);
        }
        else
        {
            defaultOptions.aeyl(lkp_phongban, string.Empty, true, true);
            defaultOptions.aeyl(lkp_chucvu, string.Empty, true, true);
        }
    }
}
