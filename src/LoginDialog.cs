using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// The login: a user name and password checked against the users table (the password against its
/// bcrypt hash, on the server). A wrong or empty one is refused with a message; the right one
/// starts the session (AccessChecker's user, AppSettings' user name, id and role).
/// Shown as a window, OK signs in; DialogRunner signs in without one through ucy.
/// </summary>
public sealed class LoginDialog : XtraForm
{
    /// <summary>ucy's result when the user is signed in.</summary>
    public const int SignedIn = 0;

    /// <summary>ucy's result when the sign-in is refused.</summary>
    public const int Refused = 1;

    private LabelControl userLabel;
    private TextEdit userEdit;
    private LabelControl passwordLabel;
    private TextEdit passwordEdit;
    private LabelControl messageLabel;
    private SimpleButton okButton;
    private SimpleButton cancelButton;

    public LoginDialog()
    {
        this.InitializeComponent();
    }

    /// <summary>Fills in the user name and password to sign in with.</summary>
    public void ucy(string userName, string password)
    {
        this.userEdit.Text = userName;
        this.passwordEdit.Text = password;
    }

    /// <summary>
    /// Signs in with the user name and password filled in: SignedIn with the session started, or
    /// Refused with the reason (empty fields, a wrong name or password, or the database's error).
    /// </summary>
    public int ucy(out string message)
    {
        string name = this.userEdit.Text.Trim();
        string password = this.passwordEdit.Text;
        if (name.Length == 0 || password.Length == 0)
        {
            message = "Enter a user name and a password.";
            return Refused;
        }
        DataAccess access = new DataAccess(AppContext.Connection);
        access.SetQuery("SELECT id, name, is_admin FROM users");
        access.Add(" WHERE name = ", name);
        access.Add(" AND password_hash = crypt(", password);
        access.Add(", password_hash)");
        DataTable users = null;
        if (access.Fill("users", ref users, out message, true) != 0)
        {
            return Refused;
        }
        if (users.Rows.Count == 0)
        {
            message = "Wrong user name or password.";
            return Refused;
        }
        StartSession(users.Rows[0]);
        message = string.Empty;
        return SignedIn;
    }

    /// <summary>
    /// Sets the session's values from the signed-in user's row: the user's name (the session's
    /// user of the rights and the audit) and id, and the role mode (Administrator for an
    /// administrator). The branch stays the station's, from the settings.
    /// </summary>
    private static void StartSession(DataRow user)
    {
        string name = (string)user["name"];
        AccessChecker.AccessLevel2 = name;
        AppSettings.UserName = name;
        AppSettings.UserId = user["id"].ToString();
        AppSettings.CurrentAccessMode = (bool)user["is_admin"] ? AccessMode.Administrator : AccessMode.Default;
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
        string message;
        if (this.ucy(out message) == SignedIn)
        {
            this.DialogResult = DialogResult.OK;
            return;
        }
        this.messageLabel.Text = message;
        this.passwordEdit.Text = string.Empty;
        this.passwordEdit.Focus();
    }

    private void InitializeComponent()
    {
        this.userLabel = new LabelControl();
        this.userEdit = new TextEdit();
        this.passwordLabel = new LabelControl();
        this.passwordEdit = new TextEdit();
        this.messageLabel = new LabelControl();
        this.okButton = new SimpleButton();
        this.cancelButton = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.userEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.passwordEdit.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // userLabel, userEdit
        // 
        this.userLabel.Location = new Point(16, 19);
        this.userLabel.Name = "userLabel";
        this.userLabel.Text = "User name";
        this.userEdit.Location = new Point(110, 16);
        this.userEdit.Name = "userEdit";
        this.userEdit.Size = new Size(200, 20);
        this.userEdit.TabIndex = 0;
        // 
        // passwordLabel, passwordEdit
        // 
        this.passwordLabel.Location = new Point(16, 47);
        this.passwordLabel.Name = "passwordLabel";
        this.passwordLabel.Text = "Password";
        this.passwordEdit.Location = new Point(110, 44);
        this.passwordEdit.Name = "passwordEdit";
        this.passwordEdit.Properties.PasswordChar = '*';
        this.passwordEdit.Size = new Size(200, 20);
        this.passwordEdit.TabIndex = 1;
        // 
        // messageLabel
        // 
        this.messageLabel.Appearance.ForeColor = Color.Firebrick;
        this.messageLabel.Location = new Point(16, 76);
        this.messageLabel.Name = "messageLabel";
        // 
        // okButton, cancelButton
        // 
        this.okButton.Location = new Point(144, 100);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(80, 26);
        this.okButton.TabIndex = 2;
        this.okButton.Text = "OK";
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(230, 100);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new Size(80, 26);
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = "Cancel";
        // 
        // LoginDialog
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(326, 140);
        this.Controls.Add(this.userLabel);
        this.Controls.Add(this.userEdit);
        this.Controls.Add(this.passwordLabel);
        this.Controls.Add(this.passwordEdit);
        this.Controls.Add(this.messageLabel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LoginDialog";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Sign in";
        ((System.ComponentModel.ISupportInitialize)(this.userEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.passwordEdit.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
