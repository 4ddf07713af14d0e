/*
 * Runs a setup wizard dialog that, once shown, checks the environment on a background worker and
 * then takes the user from a start panel through a login panel to a server-and-branch panel,
 * tracked by _curUpdateMethod. The checks clear and re-probe the saved server list, stop the
 * wizard if the server already has a database whose name contains the configured prefix, and
 * record whether the login service is available. Login runs on its own thread: it decrypts four
 * JSON tables from the service response and keeps them in fields. Deploy runs on another thread:
 * it creates a database under a randomly generated name, restores a backup into it with an
 * external program, and then ImportData writes the downloaded profile, logo, branches, user,
 * registration and local settings. Worker threads reach the UI only through synchronous Invoke
 * calls. The form refuses to close until _isTerminate is set, and GetExitCode reports why it
 * closed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Newtonsoft.Json;

public sealed partial class MainForm2 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Worker thread for the login step and then for the deploy step; the field is reassigned each
    /// time one starts.
    /// </summary>
    Thread _tUpdating;
    /// <summary>
    /// Makes sure the Shown handler starts the checks only once.
    /// </summary>
    bool _isActivated = false;
    /// <summary>
    /// Gate read by MainForm2_FormClosing; while false, every close request is cancelled.
    /// </summary>
    bool _isTerminate = false;
    /// <summary>
    /// Exit code returned by GetExitCode: 0 by default, 5 after Cancel, 2 when the checks found an
    /// existing prefixed database.
    /// </summary>
    int _terminateType = 0;
    /// <summary>
    /// Command helper that is replaced for each command; it is bound to whichever connection the
    /// current step opened.
    /// </summary>
    DataAccess _licHelper;
    /// <summary>
    /// Server connection opened by OpenServer on the UI thread and reused by DeployWorker to run
    /// the create command.
    /// </summary>
    Connection _szInfo;
    /// <summary>
    /// Running total of failure counts from ImportData's writes; any nonzero total makes ImportData
    /// throw before registration.
    /// </summary>
    int _fileUpdateCounter;
    /// <summary>
    /// Set on the worker thread when a prefixed database already exists, and read in the completion
    /// handler to close the form.
    /// </summary>
    bool _isCancelling = false;

    /// <summary>
    /// The four tables below are filled by LoginWorker from the decrypted service response and read
    /// later by ImportData on the deploy thread; login must succeed before deploy can use them.
    /// </summary>
    DataTable _dtVersion = null;
    DataTable _dtPatchSvr = null;
    DataTable _dtWebsite = null;
    DataTable _dtData = null;

    /// <summary>
    /// The worker runs RunChecks, and its completion handler switches the UI to the start panel.
    /// </summary>
    BackgroundWorker _checkWorker;
    AutoResetEvent _checkDone;

    /// <summary>
    /// Name built in InitializeView from DatabasePrefix plus 8 random characters; used as the new
    /// database name in the create command, the restore arguments and every target connection.
    /// </summary>
    private string _strLdapUser = String.Empty;
    /// <summary>
    /// Text of the selected server, set by StartDeploy; OpenServer and every target connection use
    /// it as the host.
    /// </summary>
    private string _strLdapGroup = String.Empty;
    /// <summary>
    /// Leading code of the selected branch entry, set by StartDeploy and written into the
    /// registration row.
    /// </summary>
    private string _strLdapCheckDate = String.Empty;
    /// <summary>
    /// Result of the service availability check; -1 until RunChecks stores it, and only
    /// LoginValidator.Available enables the online button.
    /// </summary>
    private int _llcode = -1;

    /// <summary>
    /// Current wizard step: 1 start panel, 2 login panel, 3 server panel; UpdateStep maps it to
    /// panel visibility.
    /// </summary>
    int _curUpdateMethod = 1;

    /// <summary>
    /// The bar manager hosts the server popup menu; PopulateServerMenu rebuilds its items each time
    /// the menu opens.
    /// </summary>
    BarManager _barManager = new BarManager();
    PopupMenu _popupMenu = new PopupMenu();

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.LabelControl _lblAccount;
    private DevExpress.XtraEditors.TextEdit _txtAccount;
    private DevExpress.XtraEditors.LabelControl _lblUserId;
    private DevExpress.XtraEditors.TextEdit _txtUserId;
    private DevExpress.XtraEditors.TextEdit _txtPassword;
    private DevExpress.XtraEditors.SimpleButton _btnCancel;
    private DevExpress.XtraEditors.SimpleButton _btnNext;
    private DevExpress.XtraEditors.SimpleButton _btnBack;
    private DevExpress.XtraEditors.PanelControl _pnlLogin;
    private DevExpress.XtraEditors.PanelControl _pnlServer;
    private DevExpress.XtraEditors.ComboBoxEdit _cboBranch;
    private DevExpress.XtraEditors.LabelControl _lblBranch;
    private DevExpress.XtraEditors.ComboBoxEdit _cboServer;
    private DevExpress.XtraEditors.LabelControl _lblServer;
    private MRG.Controls.UI.LoadingCircle _loadingCircle;
    private DevExpress.XtraEditors.PanelControl _pnlStart;
    private DevExpress.XtraEditors.SimpleButton _btnOnline;
    private DevExpress.XtraEditors.PanelControl _pnlProgress;
    private DevExpress.XtraEditors.LabelControl _lblPassword;
    private DevExpress.XtraEditors.LabelControl _lblHeading;
    private MRG.Controls.UI.LoadingCircle _progressCircle;
    private DevExpress.XtraEditors.LabelControl _lblStatus;
    private DevExpress.XtraEditors.LabelControl _lblInfo;
    private DevExpress.XtraEditors.DropDownButton _btnServers;

    public MainForm2()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        AppBootstrap.Load();
        // Attaching the bar manager to the form lets the popup menu and its items be hosted here;
        // the highlight handler closes the popup when the pointer leaves its items.
        _barManager.Form = this;
        _barManager.HighlightedLinkChanged += new HighlightedLinkChangedEventHandler(_barManager_HighlightedLinkChanged);
    }

    private void MainForm2_Load(object sender, EventArgs e)
    {
        InitializeView();
    }

    private void InitializeView()
    {
        // The progress panel sits at the same place as the other panels, so bringing it to the
        // front hides them while the checks run.
        _pnlProgress.BringToFront();
        _progressCircle.Visible = true;
        _progressCircle.Active = true;

        // Each of the 8 suffix characters is picked at random from the resolved character set, so
        // the generated name is always the prefix length plus 8.
        string chars = StringResolver.Get(-1291905365);
        char[] suffix = new char[8];
        Random random = new Random();
        for (int i = 0; i < suffix.Length; i++)
        {
            suffix[i] = chars[random.Next(chars.Length)];
        }
        // RunChecks treats any existing database whose name contains this prefix as a reason to
        // stop, so the generated name cannot collide with one it has already accepted.
        _strLdapUser = AppSettings.DatabasePrefix + new string(suffix);

        _btnBack.Visible = false;
        _btnNext.Visible = false;
        _isCancelling = false;
        // Ties the drop-down button to the popup that PopulateServerMenu fills.
        _btnServers.DropDownControl = _popupMenu;
    }

    private void _barManager_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
    {
        // Hides the popup only when the highlight moves from a link that belongs to no bar to no
        // link at all, while the popup is open.
        if (e.PrevLink != null && e.PrevLink.Bar == null && e.Link == null && _popupMenu.Opened)
        {
            _popupMenu.HidePopup();
        }
    }

    private void MainForm2_Shown(object sender, EventArgs e)
    {
        // The flag is set after StartChecking returns; StartChecking does not block, because its
        // wait event starts signalled.
        if (!_isActivated)
        {
            StartChecking();
            _isActivated = true;
        }
    }

    private void _btnCancel_Click(object sender, EventArgs e)
    {
        // Setting _isTerminate before Close lets MainForm2_FormClosing allow the close; 5 becomes
        // the exit code.
        _terminateType = 5;
        _isTerminate = true;
        Close();
    }

    public int GetExitCode()
    {
        return _terminateType;
    }

    private void StartChecking()
    {
        // The event starts signalled, so WaitOne below returns at once and resets it, and the UI
        // thread stays free while the worker runs; the completion handler sets it again.
        _checkDone = new AutoResetEvent(true);
        _checkWorker = new BackgroundWorker();
        _checkWorker.DoWork += new DoWorkEventHandler(_checkWorker_DoWork);
        _checkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_checkWorker_RunWorkerCompleted);
        _checkWorker.WorkerSupportsCancellation = true;
        _checkWorker.WorkerReportsProgress = true;
        // RunChecks runs on a pool thread, so all of its UI changes go through SetHeading and
        // InvokeHideProgress.
        _checkWorker.RunWorkerAsync();
        _checkDone.WaitOne();
    }

    private void _checkWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        RunChecks();
    }

    private void _checkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Runs on the UI thread once RunChecks has returned, including when it returned early.
        _checkDone.Set();
        if (_isCancelling)
        {
            // With _isTerminate true, MainForm2_FormClosing does not cancel this Close, and
            // GetExitCode then returns 2.
            _isTerminate = true;
            _terminateType = 2;
            Close();
        }
        ShowStartPanel();
    }

    private void RunChecks()
    {
        SetHeading(StringResolver.Get(-1291905420));
        string message = String.Empty;
        // The saved server list is cleared first, so the probes started next record only servers
        // found in this run.
        DataStore.ClearServers(out message);
        ProbeServers();

        SetHeading(StringResolver.Get(-1291905519));
        string query = StringResolver.Get(-1292666957);
        ArrayList databases = null;
        // Lists databases on the configured port; a nonzero return shows a failure heading and
        // hides the spinner, but the service check below still runs.
        if (Connection.QueryList(query, AppSettings.Port, AppSettings.UserName, AppSettings.Password, out databases, out message) != 0)
        {
            SetHeading(StringResolver.Get(-1291905495));
            InvokeHideProgress();
        }
        else
        {
            foreach (string database in databases)
            {
                // A substring match: with prefix P, any database name that contains P anywhere
                // counts, not only names that start with P.
                if (database.Contains(AppSettings.DatabasePrefix))
                {
                    SetHeading(StringResolver.Get(-1291905072));
                    _isCancelling = true;
                    // Returning here skips InvokeHideProgress; the completion handler then closes
                    // the form.
                    return;
                }
            }
        }

        SetHeading(StringResolver.Get(-1291905047));
        SetHeading(StringResolver.Get(-1291905143));
        LoginValidator validator = new LoginValidator();
        int status = validator.CheckService(out message);
        // Kept for ShowStartPanel; any status other than Available or Unavailable only selects a
        // third heading.
        _llcode = status;
        if (status == LoginValidator.Available)
        {
            SetHeading(StringResolver.Get(-1291905109));
        }
        else if (status == LoginValidator.Unavailable)
        {
            SetHeading(StringResolver.Get(-1291905216));
        }
        else
        {
            SetHeading(StringResolver.Get(-1291905163));
        }
        InvokeHideProgress();
    }

    private void ShowStartPanel()
    {
        _pnlProgress.Visible = false;
        _pnlStart.Visible = true;
        // The online path can start only if the service check returned Available; the server
        // button stays usable either way.
        _btnOnline.Enabled = _llcode == LoginValidator.Available;
    }

    private void OnServerFound(object sender, string address, string name)
    {
        string message = String.Empty;
        // Called by each probe that finds a server; the store's message output is not checked.
        DataStore.SaveServer(address, name, out message);
    }

    private void ProbeServers()
    {
        ArrayList addresses = ServerDirectory.GetAddresses();
        // Every address is probed on the same fixed port, 5444.
        int port = 5444;
        for (int i = 0; i < addresses.Count; i++)
        {
            ServerProbe probe = new ServerProbe(addresses[i].ToString(), port);
            probe.SetCallback(OnServerFound);
            // Probes are started and not awaited, so servers can be saved after RunChecks has
            // moved on.
            probe.Start();
        }
    }

    public void PopulateServerMenu()
    {
        DataTable servers = new DataTable();
        string message = String.Empty;
        // A nonzero load code or a null table leaves the current menu and server combo as they
        // are.
        if (DataStore.LoadServers(out servers, out message) != 0)
        {
            return;
        }
        if (servers == null)
        {
            return;
        }

        _popupMenu.Manager = _barManager;
        // Clearing the manager's items and the popup links together keeps them matched, because
        // AddServerItem adds each item to both.
        _barManager.Items.Clear();
        _popupMenu.ItemLinks.Clear();

        int id = 0;
        // A fixed first entry comes before the saved servers.
        AddServerItem(StringResolver.Get(-1291905256), StringResolver.Get(-1291905260), id);

        _cboServer.Properties.Items.Clear();
        foreach (DataRow row in servers.Rows)
        {
            string address = DataHelper.ToStr(row[StringResolver.Get(-1292678206)]);
            string caption = DataHelper.ToStr(row[StringResolver.Get(-1292667702)]);
            // The combo always receives the address, even when the menu shows a name.
            _cboServer.Properties.Items.Add(address);
            if (caption.Trim().Equals(String.Empty))
            {
                // A blank or whitespace-only name falls back to the address as the caption; for
                // example a row with name "  " and address A is shown as A.
                caption = address;
            }
            // The address is also kept as the hint so it stays visible when a name is shown.
            AddServerItem(caption, address, id);
            id++;
        }
    }

    private void AddServerItem(string caption, string hint, int id)
    {
        BarButtonItem item = new BarButtonItem();
        item.Caption = caption;
        item.Id = id;
        item.Hint = hint;
        item.Glyph = iResLib.Properties.Resources.server_32;
        item.ItemClick += new ItemClickEventHandler(ServerItem_ItemClick);
        _popupMenu.ItemLinks.Add(item);
        _barManager.Items.Add(item);
    }

    private void ServerItem_ItemClick(object sender, ItemClickEventArgs e)
    {
    }

    private void InvokeShowLoading()
    {
        // Invoke is synchronous, so the calling worker waits until the spinner change has run on
        // the UI thread.
        Invoke(new UiCallback(ShowLoading));
    }

    private void InvokeHideLoading()
    {
        Invoke(new UiCallback(HideLoading));
    }

    private void InvokeHideProgress()
    {
        Invoke(new UiCallback(HideProgress));
    }

    private void SetHeading(string heading)
    {
        // The text is captured in a separate object whose Apply runs on the UI thread; SetHeading
        // can therefore be called from worker threads and blocks until the label is updated.
        HeadingUpdate update = new HeadingUpdate();
        update.owner = this;
        update.heading = heading;
        Invoke(new UiCallback(update.Apply));
    }

    private void SetStatus(string text)
    {
        // Same pattern as SetHeading, for the status label; DeployWorker and ImportData use it
        // from the deploy thread.
        StatusUpdate update = new StatusUpdate();
        update.owner = this;
        update.text = text;
        Invoke(new UiCallback(update.Apply));
    }

    /// <summary>
    /// Touches controls directly, so it must run on the UI thread; StartDeploy calls it there.
    /// </summary>
    private void SetInputsEnabled(bool enabled)
    {
        _btnBack.Enabled = enabled;
        _btnNext.Enabled = enabled;
        _btnCancel.Enabled = enabled;
        _cboBranch.Enabled = enabled;
        _cboServer.Enabled = enabled;
    }

    private void UpdateStep()
    {
        // Steps 1 and 2 set both Next/Back visibility and panels; step 3 keeps the button
        // visibility left by step 2, and any value outside 1 to 3 changes nothing.
        if (_curUpdateMethod == 1)
        {
            _btnBack.Visible = false;
            _btnNext.Visible = false;
            _btnBack.Enabled = false;
            _pnlStart.Visible = true;
            _pnlLogin.Visible = false;
            _pnlServer.Visible = false;
            return;
        }
        if (_curUpdateMethod == 2)
        {
            _btnBack.Visible = true;
            _btnNext.Visible = true;
            _btnBack.Enabled = true;
            _pnlStart.Visible = false;
            _pnlLogin.Visible = true;
            _pnlServer.Visible = false;
            return;
        }
        if (_curUpdateMethod == 3)
        {
            _btnBack.Enabled = true;
            _pnlStart.Visible = false;
            _pnlLogin.Visible = false;
            _pnlServer.Visible = true;
        }
    }

    private void _btnNext_Click(object sender, EventArgs e)
    {
        // On the login and server steps, Next starts work instead of advancing, so the step
        // counter never moves past 2 from here.
        if (_curUpdateMethod == 2)
        {
            StartLogin();
            return;
        }
        if (_curUpdateMethod == 3)
        {
            StartDeploy();
            return;
        }
        if (_curUpdateMethod < 3)
        {
            _curUpdateMethod++;
        }
        UpdateStep();
    }

    private void _btnBack_Click(object sender, EventArgs e)
    {
        // Decrements while above 0; Back from step 1 gives 0, which UpdateStep ignores.
        if (_curUpdateMethod > 0)
        {
            _curUpdateMethod--;
        }
        UpdateStep();
    }

    private string GetConnectionString()
    {
        // Uses _strLdapGroup, so it is only meaningful after StartDeploy has stored the selected
        // server; the database argument is the generated name.
        return String.Format(StringResolver.Get(-1292826528), _strLdapGroup, AppSettings.UserName, AppSettings.Password, _strLdapUser, AppSettings.Port);
    }

    private bool IsFilled(DevExpress.XtraEditors.TextEdit edit, int messageId)
    {
        // Whitespace-only input counts as empty.
        if (!edit.Text.Trim().Equals(String.Empty))
        {
            return true;
        }
        MessageBox.Show(StringResolver.Get(messageId), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        edit.Focus();
        // Stops the spinner on a failed check; InvokeHideLoading runs synchronously through Invoke
        // on the UI thread.
        InvokeHideLoading();
        return false;
    }

    private void StartLogin()
    {
        // Short-circuit evaluation stops at the first empty field, so the user sees at most one
        // message and focus goes to that field.
        if (!IsFilled(_txtAccount, -1291905226) || !IsFilled(_txtUserId, -1291905848) || !IsFilled(_txtPassword, -1291905824))
        {
            return;
        }
        _loadingCircle.Visible = true;
        _loadingCircle.Active = true;
        // The login call and decryption run off the UI thread; LoginWorker reports back through
        // Invoke.
        _tUpdating = new Thread(new ThreadStart(LoginWorker));
        _tUpdating.Start();
    }

    private void LoginWorker()
    {
        LoadContext context = new LoadContext();
        context.owner = this;
        context.hasError = false;
        LoginValidator validator = new LoginValidator();
        context.branches = new ArrayList();
        context.errorMessage = String.Empty;
        AppBootstrap.Load();
        DataCipher cipher = new DataCipher(AppBootstrap.DefaultCipher);
        // Decrypts the four package columns below with a key from the resolver; ImportData later
        // sets the same key for the user password.
        cipher.SetKey(StringResolver.Get(-1292879189));
        try
        {
            // The user ID is sent upper-cased and all three fields are trimmed.
            string response = validator.Login(_txtAccount.Text.Trim(), _txtUserId.Text.Trim().ToUpper(), _txtPassword.Text.Trim());
            if (validator.GetStatus() == LoginValidator.Failed)
            {
                throw new Exception(StringResolver.Get(-1291905800));
            }

            // The response is a JSON DataSet; one of its tables holds four encrypted columns, and
            // each decrypts to another JSON DataSet.
            DataSet dataSet = JsonConvert.DeserializeObject<DataSet>(response);
            DataTable package = dataSet.Tables[StringResolver.Get(-1291905890)];
            string versionJson = String.Empty;
            string profileJson = String.Empty;
            string userJson = String.Empty;
            string branchJson = String.Empty;
            // If the package table has several rows, only the last row's values survive; with no
            // rows the strings stay empty, the deserialization below yields no DataSet, and the
            // failure lands in the catch.
            foreach (DataRow row in package.Rows)
            {
                versionJson = cipher.Transform(DataHelper.ToStr(row[StringResolver.Get(-1291905876)]), true);
                profileJson = cipher.Transform(DataHelper.ToStr(row[StringResolver.Get(-1291905857)]), true);
                userJson = cipher.Transform(DataHelper.ToStr(row[StringResolver.Get(-1291905972)]), true);
                branchJson = cipher.Transform(DataHelper.ToStr(row[StringResolver.Get(-1291905953)]), true);
            }

            _dtVersion = JsonConvert.DeserializeObject<DataSet>(versionJson).Tables[StringResolver.Get(-1291905938)];
            _dtPatchSvr = JsonConvert.DeserializeObject<DataSet>(profileJson).Tables[StringResolver.Get(-1291905921)];
            _dtWebsite = JsonConvert.DeserializeObject<DataSet>(userJson).Tables[StringResolver.Get(-1291906047)];
            _dtData = JsonConvert.DeserializeObject<DataSet>(branchJson).Tables[StringResolver.Get(-1291906029)];

            string logo = String.Empty;
            foreach (DataRow row in _dtPatchSvr.Rows)
            {
                logo = DataHelper.ToStr(row[StringResolver.Get(-1291906013)]);
            }
            // Stores the logo as an image in a shared static so that ImportData can write it to
            // the new database later.
            DateHelper.Logo = DataHelper.ToImage(Convert.FromBase64String(logo));

            string version = String.Empty;
            foreach (DataRow row in _dtVersion.Rows)
            {
                version = DataHelper.ToStr(row[StringResolver.Get(-1291906007)]);
            }
            // An incompatible service version aborts login with a configuration error; its message
            // reaches the UI through the catch.
            if (!ServerDirectory.IsCompatibleVersion(version))
            {
                throw new ConfigurationException(StringResolver.Get(-1291905991));
            }

            foreach (DataRow row in _dtData.Rows)
            {
                string code = DataHelper.ToStr(row[StringResolver.Get(-1292883443)]);
                string name = DataHelper.ToStr(row[StringResolver.Get(-1292672309)]);
                // Each branch entry starts with its code; StartDeploy and ImportData later cut the
                // selected text at a resolved separator to recover that code.
                context.branches.Add(code + StringResolver.Get(-1292776296) + name + StringResolver.Get(-1292822632));
            }
        }
        catch (Exception ex)
        {
            // Any failure in the steps above, such as a login, decryption, parsing or version
            // error, is reported as the exception message.
            context.errorMessage = ex.Message;
            context.hasError = true;
        }
        InvokeHideLoading();
        // Runs on both paths, so the UI is always told the result; Complete receives the branch
        // list and any error.
        Invoke(new UiCallback(context.Complete));
    }

    private bool IsSelected(DevExpress.XtraEditors.ComboBoxEdit combo, int messageId)
    {
        // Fails when nothing is selected or the selected item equals the empty string.
        if (combo.SelectedItem != null && !combo.SelectedItem.Equals(String.Empty))
        {
            return true;
        }
        MessageBox.Show(StringResolver.Get(messageId), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return false;
    }

    private void StartDeploy()
    {
        // Branch is checked before server, and only the first missing choice is reported.
        if (!IsSelected(_cboBranch, -1291905645) || !IsSelected(_cboServer, -1291905610))
        {
            return;
        }
        InvokeShowLoading();
        SetInputsEnabled(false);
        // Keeps the part of the branch entry before the resolved separator, which is the branch
        // code placed at the front by LoginWorker.
        _strLdapCheckDate = _cboBranch.Text.Substring(0, _cboBranch.Text.IndexOf(StringResolver.Get(-1292827653)));
        _strLdapGroup = _cboServer.Text;
        // Opens the server with a fixed database name to issue the create statement; on failure
        // the inputs are enabled again and the loading circle stops.
        if (OpenServer() != 0)
        {
            MessageBox.Show(StringResolver.Get(-1291905715), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            SetInputsEnabled(true);
            HideLoading();
            return;
        }
        // Starts only after OpenServer succeeded; DeployWorker runs its create command over the
        // _szInfo connection that OpenServer opened.
        _tUpdating = new Thread(new ThreadStart(DeployWorker));
        _tUpdating.Start();
        // The delegate is created on first use and cached in a static, so later deploys reuse it;
        // Invoke on the UI thread runs it right away.
        Invoke(CallbackCache.callback ?? (CallbackCache.callback = new UiCallback(CallbackCache.instance.OnDeployStarted)));
    }

    private void DeployWorker()
    {
        JobState state = new JobState();
        state.owner = this;
        state.message = String.Empty;
        // -1 means not yet decided; the create step sets 1 only through the catch, and the import
        // step fills in its own result.
        state.resultCode = -1;
        string output = null;
        string errors = null;

        SetStatus(StringResolver.Get(-1291905693));
        // Builds the create command from the generated name and the configured user name.
        string command = StringResolver.Get(-1292665703) + _strLdapUser + StringResolver.Get(-1292665679) + AppSettings.UserName + StringResolver.Get(-1291905789);
        _licHelper = new DataAccess(_szInfo);
        _licHelper.SetCommandText(command);
        try
        {
            if (_licHelper.ExecuteCommand() == 0)
            {
                // Reads the folder from a user-level environment variable; the backup is staged
                // there for the external program.
                string tempFolder = Environment.GetEnvironmentVariable(StringResolver.Get(-1292775346), EnvironmentVariableTarget.User);
                string source = Application.StartupPath + StringResolver.Get(-1292665748) + AppSettings.BackupFileName;
                string target = tempFolder + StringResolver.Get(-1292828526) + AppSettings.BackupFileName;
                EnvironmentWriter writer = new EnvironmentWriter(EnvironmentWriter.Mode.Default);
                // Writes the bundled backup from the application folder to the staged path, using
                // the configured backup key.
                writer.Write(source, target, AppSettings.BackupKey);

                // Sets a process-level environment variable to the password before the external
                // program starts, so the child process inherits it; it is set back to empty right
                // after the run.
                Environment.SetEnvironmentVariable(StringResolver.Get(-1292765399), AppSettings.Password);
                string program = Application.StartupPath + StringResolver.Get(-1292766010);
                string workingFolder = Application.StartupPath + StringResolver.Get(-1292665731);
                string arguments = StringResolver.Get(-1292765971) + _strLdapGroup
                    + StringResolver.Get(-1292765953) + AppSettings.Port.ToString()
                    + StringResolver.Get(-1292766066) + AppSettings.UserName
                    + StringResolver.Get(-1292665825) + _strLdapUser
                    + StringResolver.Get(-1292665807) + target
                    + StringResolver.Get(-1292665395);
                // The arguments carry the selected server, port, user, generated database name and
                // staged backup path; standard output and error come back through the ref strings.
                DataHelper.RunProcess(program, workingFolder, arguments, ref output, ref errors);
                Environment.SetEnvironmentVariable(StringResolver.Get(-1292765399), String.Empty);

                // The program's error output is saved to a file beside the application, and then
                // the staged backup is deleted.
                DataHelper.WriteText(Application.StartupPath + StringResolver.Get(-1292665390), errors);
                System.IO.File.Delete(target);
            }
            else
            {
                // A nonzero create result only reports through ReportCreateFailed; resultCode
                // stays -1, so the import below still decides the final code.
                Invoke(new UiCallback(state.ReportCreateFailed));
            }
        }
        catch (Exception ex)
        {
            state.resultCode = 1;
            // The message names the generated database so the failure can be traced to it.
            state.message = StringResolver.Get(-1291905732) + _strLdapUser + StringResolver.Get(-1292815408) + ex.Message;
        }

        try
        {
            // Runs even after a create or restore failure; an earlier resultCode 1 and its
            // message are kept.
            int importResult = ImportData();
            if (state.resultCode != 1)
            {
                state.resultCode = importResult;
            }
        }
        catch (Exception ex)
        {
            // Keeps an earlier create or restore message; either way the final code becomes 1.
            if (state.resultCode != 1)
            {
                state.message = ex.Message;
            }
            state.resultCode = 1;
        }

        // 0 comes only from ImportData's final config save after every earlier write succeeded;
        // for example, create fails with an exception (code 1) and ImportData returns 0, and the
        // result is still failure with the create message.
        if (state.resultCode == 0)
        {
            Invoke(new UiCallback(state.ReportSuccess));
            return;
        }
        Invoke(new UiCallback(state.ReportFailure));
    }

    private Connection OpenTargetConnection()
    {
        // Each call opens a new connection to the generated database on the selected server; the
        // caller closes it.
        Connection connection = new Connection(_strLdapUser, AppSettings.UserName, AppSettings.Password, _strLdapGroup, AppSettings.Port, false);
        connection.SetConnectionString(GetConnectionString());
        connection.Open(true);
        return connection;
    }

    private void CountErrors(int count, string message, ref string errors)
    {
        // Execute's return value is treated as a failure count; for example results 0, 2 and 1 add
        // 3 to the counter and append two messages, each followed by a resolved separator.
        _fileUpdateCounter += count;
        if (count > 0)
        {
            errors = errors + message + StringResolver.Get(-1292826408);
        }
    }

    private int ImportData()
    {
        SetStatus(StringResolver.Get(-1291906325));
        string errors = String.Empty;
        string message = String.Empty;
        int result = -1;

        // company profile
        string[] profileColumns =
        {
            StringResolver.Get(-1292806332),
            StringResolver.Get(-1292806287),
            StringResolver.Get(-1292806383),
            StringResolver.Get(-1292875972),
            StringResolver.Get(-1292806353),
            StringResolver.Get(-1292806338),
            StringResolver.Get(-1292806953),
            StringResolver.Get(-1292806932)
        };
        // Values start empty so that a profile table with no rows writes empty strings; with
        // several rows, the last one wins.
        string[] profileValues = new string[profileColumns.Length];
        for (int i = 0; i < profileValues.Length; i++)
        {
            profileValues[i] = String.Empty;
        }
        foreach (DataRow row in _dtPatchSvr.Rows)
        {
            for (int i = 0; i < profileColumns.Length; i++)
            {
                profileValues[i] = DataHelper.ToStr(row[profileColumns[i]]);
            }
        }
        Image logo = DateHelper.Logo;

        Connection connection = OpenTargetConnection();
        _licHelper = new DataAccess(connection);
        // An update limited by the resolved condition, so it changes existing rows in the new
        // database rather than inserting new ones.
        _licHelper.BeginCommand(DataAccess.CommandKind.UpdateWhere, StringResolver.Get(-1292891131));
        _licHelper.SetCondition(StringResolver.Get(-1292891116), StringResolver.Get(-1292872409));
        for (int i = 0; i < profileColumns.Length; i++)
        {
            _licHelper.SetValue(profileColumns[i], profileValues[i]);
        }
        result = _licHelper.Execute(false, out message);
        CountErrors(result, message, ref errors);
        connection.Close(true);

        // company logo
        connection = OpenTargetConnection();
        _licHelper = new DataAccess(connection);
        _licHelper.BeginCommand(DataAccess.CommandKind.UpdateWhere, StringResolver.Get(-1292891131));
        _licHelper.SetCondition(StringResolver.Get(-1292872348), StringResolver.Get(-1292872409));
        // The logo from LoginWorker is converted to bytes; this update's count goes straight into
        // the counter, so a failure here makes ImportData throw without adding this message.
        _licHelper.SetValue(StringResolver.Get(-1292870622), DataHelper.ImageToBytes(logo));
        _fileUpdateCounter += _licHelper.Execute(false, out message);

        // branches
        string branchTable = StringResolver.Get(-1292883332);
        string codeColumn = StringResolver.Get(-1292883443);
        connection = OpenTargetConnection();
        _licHelper = new DataAccess(connection);
        foreach (DataRow row in _dtData.Rows)
        {
            string code = DataHelper.ToStr(row[codeColumn]);
            string initial = DataHelper.ToStr(row[StringResolver.Get(-1292671694)]);
            string name = DataHelper.ToStr(row[StringResolver.Get(-1292672309)]);
            string address = DataHelper.ToStr(row[StringResolver.Get(-1292670610)]);
            string phone = DataHelper.ToStr(row[StringResolver.Get(-1292736350)]);
            string email = DataHelper.ToStr(row[StringResolver.Get(-1292736445)]);
            string note = DataHelper.ToStr(row[StringResolver.Get(-1292812401)]);
            // A code that already appears exactly once is skipped; otherwise a new row is inserted
            // with its three flag columns set to false.
            if (_licHelper.CountRows(branchTable, codeColumn, code) != 1)
            {
                _licHelper.BeginCommand(DataAccess.CommandKind.Insert, branchTable);
                _licHelper.AddInsertValue(codeColumn, code);
                _licHelper.AddInsertValue(StringResolver.Get(-1292671694), initial);
                _licHelper.AddInsertValue(StringResolver.Get(-1292672309), name);
                _licHelper.AddInsertValue(StringResolver.Get(-1292670610), address);
                _licHelper.AddInsertValue(StringResolver.Get(-1292736350), phone);
                _licHelper.AddInsertValue(StringResolver.Get(-1292736445), email);
                _licHelper.AddInsertValue(StringResolver.Get(-1292736393), false);
                _licHelper.AddInsertValue(StringResolver.Get(-1292812401), note);
                _licHelper.AddInsertValue(StringResolver.Get(-1291906422), false);
                _licHelper.AddInsertValue(StringResolver.Get(-1292736488), false);
                result = _licHelper.Execute(false, out message);
                CountErrors(result, message, ref errors);
            }
        }
        connection.Close(true);

        // user account
        connection = OpenTargetConnection();
        _licHelper = new DataAccess(connection);
        // The shared connection now points at the new database; this assignment happens before the
        // user check below.
        AppContext.Connection = connection;
        string userId = String.Empty;
        string userName = String.Empty;
        string password = String.Empty;
        string level = String.Empty;
        string group = String.Empty;
        string branch = String.Empty;
        string active = String.Empty;
        // Only the last user row is imported.
        foreach (DataRow row in _dtWebsite.Rows)
        {
            userId = DataHelper.ToStr(row[StringResolver.Get(-1292884464)]);
            userName = DataHelper.ToStr(row[StringResolver.Get(-1292793560)]);
            password = DataHelper.ToStr(row[StringResolver.Get(-1292884443)]);
            level = DataHelper.ToStr(row[StringResolver.Get(-1292806155)]);
            group = DataHelper.ToStr(row[StringResolver.Get(-1292884428)]);
            branch = DataHelper.ToStr(row[StringResolver.Get(-1292812463)]);
            active = DataHelper.ToStr(row[StringResolver.Get(-1292884123)]);
        }

        DataCipher cipher = new DataCipher();
        // The cipher is set to 256, given the same key as login, and then switched to the
        // bootstrap mode before decrypting the stored password for the existence check.
        cipher.Configure(256);
        cipher.SetKey(StringResolver.Get(-1292879189));
        cipher.Configure(AppBootstrap.CipherMode);
        AccessChecker checker = new AccessChecker();
        // Active is true only when the text equals the resolved marker; any other value, including
        // empty, gives false.
        bool isActive = active.Equals(StringResolver.Get(-1292812448));
        // An existing user is updated by user ID; otherwise a new row is inserted. Both paths
        // write the password as received and set the last flag to false.
        if (checker.UserExists(userId, cipher.Transform(password, false)))
        {
            _licHelper.BeginCommand(DataAccess.CommandKind.Update, StringResolver.Get(-1292884142));
            _licHelper.AddUpdateValue(StringResolver.Get(-1292884464), userId);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292793560), userName);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292884443), password);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292806155), level);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292884428), group);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292812463), branch);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292884123), isActive);
            _licHelper.AddUpdateValue(StringResolver.Get(-1292884110), false);
            _licHelper.AddWhere(StringResolver.Get(-1292884464), StringResolver.Get(-1292828373), userId, String.Empty);
        }
        else
        {
            _licHelper.BeginCommand(DataAccess.CommandKind.Insert, StringResolver.Get(-1292884142));
            _licHelper.AddInsertValue(StringResolver.Get(-1292884464), userId);
            _licHelper.AddInsertValue(StringResolver.Get(-1292793560), userName);
            _licHelper.AddInsertValue(StringResolver.Get(-1292884443), password);
            _licHelper.AddInsertValue(StringResolver.Get(-1292806155), level);
            _licHelper.AddInsertValue(StringResolver.Get(-1292884428), group);
            _licHelper.AddInsertValue(StringResolver.Get(-1292812463), branch);
            _licHelper.AddInsertValue(StringResolver.Get(-1292884123), isActive);
            _licHelper.AddInsertValue(StringResolver.Get(-1292884110), false);
        }
        result = _licHelper.Execute(false, out message);
        CountErrors(result, message, ref errors);
        connection.Close(true);

        // Any counted failure in profile, logo, branches or user stops here, before registration;
        // the accumulated messages become the exception text that DeployWorker reports.
        if (_fileUpdateCounter != 0)
        {
            throw new Exception(errors);
        }

        // registration and local settings
        string registrationId = String.Empty;
        string registrationKey = String.Empty;
        string registrationCode = String.Empty;
        string version = String.Empty;
        foreach (DataRow row in _dtVersion.Rows)
        {
            registrationId = DataHelper.ToStr(row[StringResolver.Get(-1292771887)]);
            registrationKey = DataHelper.ToStr(row[StringResolver.Get(-1291906403)]);
            registrationCode = DataHelper.ToStr(row[StringResolver.Get(-1291906389)]);
            version = DataHelper.ToStr(row[StringResolver.Get(-1291906007)]);
        }

        // Uses the default constructor and only the connection string, which points at the
        // generated database; the return value of Execute here is not checked.
        connection = new Connection();
        connection.SetConnectionString(GetConnectionString());
        connection.Open(true);
        _licHelper = new DataAccess(connection);
        _licHelper.BeginCommand(DataAccess.CommandKind.UpdateWhere, StringResolver.Get(-1292306622));
        _licHelper.SetCondition(StringResolver.Get(-1292891116), StringResolver.Get(-1292872409));
        _licHelper.SetValue(StringResolver.Get(-1291906490), registrationId);
        _licHelper.SetValue(StringResolver.Get(-1291906473), registrationKey);
        _licHelper.SetValue(StringResolver.Get(-1291906451), registrationCode);
        _licHelper.SetValue(StringResolver.Get(-1291906559), version);
        _licHelper.SetValue(StringResolver.Get(-1291906535), _strLdapCheckDate);
        _licHelper.Execute();
        connection.Close(true);

        // Registers with the ID, key and code from the last row of the version table.
        ServiceRegistrar.Register(registrationId, registrationKey, registrationCode);

        string branchCode = Convert.ToString(_cboBranch.EditValue);
        // Takes the branch code from the combo's value up to the separator and trims it; settings
        // and config below are keyed by this code.
        branchCode = branchCode.Substring(0, branchCode.IndexOf(StringResolver.Get(-1292822640)));
        branchCode = branchCode.Trim();

        SharedState.Version = version;
        SharedState.RegistrationKey = registrationKey;
        SharedState.RegistrationCode = registrationCode;
        AppSettings.LoginUser = _txtUserId.Text.Trim();
        AppSettings.LoginPassword = _txtPassword.Text.Trim();

        SettingsWriter settings = new SettingsWriter();
        string statement = StringResolver.Get(-1291906499);
        settings.Reset();
        settings.SetParameter(StringResolver.Get(-1291906051), branchCode);
        // Each settings statement is run after Reset and a single branch-code parameter; the
        // results are overwritten, so only config.Save's result is returned.
        result = settings.Execute(statement, StringResolver.Get(-1292884142), StringResolver.Get(-1292884464), out message);

        statement = StringResolver.Get(-1291906168);
        settings.Reset();
        settings.SetParameter(StringResolver.Get(-1291906051), branchCode);
        result = settings.Execute(statement, StringResolver.Get(-1292804669), StringResolver.Get(-1292804706), StringResolver.Get(-1292811588), false, out message);

        statement = StringResolver.Get(-1291906220);
        settings.Reset();
        settings.SetParameter(StringResolver.Get(-1291906051), branchCode);
        result = settings.Execute(statement, StringResolver.Get(-1292613724), StringResolver.Get(-1292613711), StringResolver.Get(-1292813674), false, out message);

        ConfigWriter config = new ConfigWriter();
        config.SetSection(StringResolver.Get(-1291906284));
        config.SetValue(StringResolver.Get(-1292813674), branchCode, 3);
        // The returned code becomes DeployWorker's resultCode unless an earlier failure already
        // set it to 1.
        result = config.Save(out message);
        return result;
    }

    private int OpenServer()
    {
        // Connects to the selected server with a fixed database name so the create statement for
        // the generated database can run; Open's result is returned, and 0 means success to
        // StartDeploy.
        _szInfo = new Connection(StringResolver.Get(-1292814658), AppSettings.UserName, AppSettings.Password, _strLdapGroup, AppSettings.Port, false);
        int result = _szInfo.Open(true);
        // Also becomes the shared connection and the current command helper until ImportData
        // replaces them.
        AppContext.Connection = _szInfo;
        _licHelper = new DataAccess(AppContext.Connection);
        return result;
    }

    private void MainForm2_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The title-bar close does nothing until Cancel or the existing-database path sets
        // _isTerminate.
        e.Cancel = !_isTerminate;
    }

    private void _btnOnline_Click(object sender, EventArgs e)
    {
        // Jumps straight to the login step; the button is enabled only when the service check
        // returned Available.
        _curUpdateMethod = 2;
        UpdateStep();
    }

    private void _btnServers_Click(object sender, EventArgs e)
    {
        PopulateServerMenu();
        // The button's location is relative to _pnlStart, so the panel offset is added; with the
        // button at (105,102), height 69 and the panel at (12,73), the menu opens at the screen
        // point for (117,244).
        Point location = PointToScreen(_btnServers.Location);
        location.Y = _btnServers.Height + location.Y + _pnlStart.Top;
        location.X = location.X + _pnlStart.Left;
        _popupMenu.ShowPopup(location);
    }

    private void ShowLoading()
    {
        _loadingCircle.Visible = true;
        _loadingCircle.Active = true;
    }

    /// <summary>
    /// Called directly on the UI thread, and through Invoke from worker threads.
    /// </summary>
    private void HideLoading()
    {
        _loadingCircle.Visible = false;
        _loadingCircle.Active = false;
    }

    private void HideProgress()
    {
        _progressCircle.Visible = false;
        _progressCircle.Active = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// The start, login, server and progress panels all sit at (12,73) with size 474x186, so only
    /// visibility and z-order decide which one shows.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
        this._lblAccount = new DevExpress.XtraEditors.LabelControl();
        this._txtAccount = new DevExpress.XtraEditors.TextEdit();
        this._lblUserId = new DevExpress.XtraEditors.LabelControl();
        this._txtUserId = new DevExpress.XtraEditors.TextEdit();
        this._txtPassword = new DevExpress.XtraEditors.TextEdit();
        this._pnlLogin = new DevExpress.XtraEditors.PanelControl();
        this._lblPassword = new DevExpress.XtraEditors.LabelControl();
        this._pnlServer = new DevExpress.XtraEditors.PanelControl();
        this._cboServer = new DevExpress.XtraEditors.ComboBoxEdit();
        this._lblServer = new DevExpress.XtraEditors.LabelControl();
        this._cboBranch = new DevExpress.XtraEditors.ComboBoxEdit();
        this._lblBranch = new DevExpress.XtraEditors.LabelControl();
        this._loadingCircle = new MRG.Controls.UI.LoadingCircle();
        this._pnlStart = new DevExpress.XtraEditors.PanelControl();
        this._btnServers = new DevExpress.XtraEditors.DropDownButton();
        this._btnOnline = new DevExpress.XtraEditors.SimpleButton();
        this._btnBack = new DevExpress.XtraEditors.SimpleButton();
        this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
        this._btnNext = new DevExpress.XtraEditors.SimpleButton();
        this._pnlProgress = new DevExpress.XtraEditors.PanelControl();
        this._lblStatus = new DevExpress.XtraEditors.LabelControl();
        this._progressCircle = new MRG.Controls.UI.LoadingCircle();
        this._lblHeading = new DevExpress.XtraEditors.LabelControl();
        this._lblInfo = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this._txtAccount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtUserId.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtPassword.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._pnlLogin)).BeginInit();
        this._pnlLogin.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._pnlServer)).BeginInit();
        this._pnlServer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._cboServer.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._cboBranch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._pnlStart)).BeginInit();
        this._pnlStart.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._pnlProgress)).BeginInit();
        this._pnlProgress.SuspendLayout();
        this.SuspendLayout();
        // 
        // _lblAccount
        // 
        this._lblAccount.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblAccount.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblAccount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this._lblAccount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblAccount.Location = new System.Drawing.Point(28, 38);
        this._lblAccount.Name = StringResolver.Get(-1292825150);
        this._lblAccount.Size = new System.Drawing.Size(129, 18);
        this._lblAccount.TabIndex = 0;
        this._lblAccount.Text = StringResolver.Get(-1291906852);
        // 
        // _txtAccount
        // 
        this._txtAccount.EditValue = StringResolver.Get(-1291906826);
        this._txtAccount.Location = new System.Drawing.Point(163, 35);
        this._txtAccount.Name = StringResolver.Get(-1291906820);
        this._txtAccount.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._txtAccount.Properties.Appearance.Options.UseFont = true;
        this._txtAccount.Properties.MaxLength = 20;
        this._txtAccount.Size = new System.Drawing.Size(280, 26);
        this._txtAccount.TabIndex = 1;
        // 
        // _lblUserId
        // 
        this._lblUserId.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblUserId.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblUserId.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this._lblUserId.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblUserId.Location = new System.Drawing.Point(28, 87);
        this._lblUserId.Name = StringResolver.Get(-1292816560);
        this._lblUserId.Size = new System.Drawing.Size(129, 17);
        this._lblUserId.TabIndex = 2;
        this._lblUserId.Text = StringResolver.Get(-1291906941);
        // 
        // _txtUserId
        // 
        this._txtUserId.EditValue = StringResolver.Get(-1292043527);
        this._txtUserId.Location = new System.Drawing.Point(163, 83);
        this._txtUserId.Name = StringResolver.Get(-1292800983);
        this._txtUserId.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._txtUserId.Properties.Appearance.Options.UseFont = true;
        this._txtUserId.Size = new System.Drawing.Size(280, 26);
        this._txtUserId.TabIndex = 3;
        // 
        // _txtPassword
        // 
        this._txtPassword.EditValue = StringResolver.Get(-1292043527);
        this._txtPassword.Location = new System.Drawing.Point(163, 134);
        this._txtPassword.Name = StringResolver.Get(-1292047498);
        this._txtPassword.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._txtPassword.Properties.Appearance.Options.UseFont = true;
        this._txtPassword.Properties.PasswordChar = '*';
        this._txtPassword.Size = new System.Drawing.Size(280, 26);
        this._txtPassword.TabIndex = 5;
        // 
        // _pnlLogin
        // 
        this._pnlLogin.Appearance.BackColor = System.Drawing.Color.Transparent;
        this._pnlLogin.Appearance.Options.UseBackColor = true;
        this._pnlLogin.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this._pnlLogin.Controls.Add(this._lblPassword);
        this._pnlLogin.Controls.Add(this._lblUserId);
        this._pnlLogin.Controls.Add(this._txtPassword);
        this._pnlLogin.Controls.Add(this._txtUserId);
        this._pnlLogin.Controls.Add(this._lblAccount);
        this._pnlLogin.Controls.Add(this._txtAccount);
        this._pnlLogin.Location = new System.Drawing.Point(12, 73);
        this._pnlLogin.Name = StringResolver.Get(-1291906927);
        this._pnlLogin.Size = new System.Drawing.Size(474, 186);
        this._pnlLogin.TabIndex = 13;
        // 
        // _lblPassword
        // 
        this._lblPassword.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblPassword.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this._lblPassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblPassword.Location = new System.Drawing.Point(28, 138);
        this._lblPassword.Name = StringResolver.Get(-1292816831);
        this._lblPassword.Size = new System.Drawing.Size(129, 17);
        this._lblPassword.TabIndex = 4;
        this._lblPassword.Text = StringResolver.Get(-1292047527);
        // 
        // _pnlServer
        // 
        this._pnlServer.Appearance.BackColor = System.Drawing.Color.Transparent;
        this._pnlServer.Appearance.Options.UseBackColor = true;
        this._pnlServer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this._pnlServer.Controls.Add(this._cboServer);
        this._pnlServer.Controls.Add(this._lblServer);
        this._pnlServer.Controls.Add(this._cboBranch);
        this._pnlServer.Controls.Add(this._lblBranch);
        this._pnlServer.Location = new System.Drawing.Point(12, 73);
        this._pnlServer.Name = StringResolver.Get(-1291906905);
        this._pnlServer.Size = new System.Drawing.Size(474, 186);
        this._pnlServer.TabIndex = 6;
        // 
        // _cboServer
        // 
        this._cboServer.Location = new System.Drawing.Point(163, 102);
        this._cboServer.Name = StringResolver.Get(-1291906899);
        this._cboServer.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._cboServer.Properties.Appearance.Options.UseFont = true;
        this._cboServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this._cboServer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this._cboServer.Size = new System.Drawing.Size(280, 26);
        this._cboServer.TabIndex = 15;
        // 
        // _lblServer
        // 
        this._lblServer.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblServer.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblServer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this._lblServer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblServer.Location = new System.Drawing.Point(10, 104);
        this._lblServer.Name = StringResolver.Get(-1292816460);
        this._lblServer.Size = new System.Drawing.Size(147, 22);
        this._lblServer.TabIndex = 14;
        this._lblServer.Text = StringResolver.Get(-1292766860);
        // 
        // _cboBranch
        // 
        this._cboBranch.Location = new System.Drawing.Point(163, 56);
        this._cboBranch.Name = StringResolver.Get(-1292796937);
        this._cboBranch.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._cboBranch.Properties.Appearance.Options.UseFont = true;
        this._cboBranch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this._cboBranch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this._cboBranch.Size = new System.Drawing.Size(280, 26);
        this._cboBranch.TabIndex = 13;
        // 
        // _lblBranch
        // 
        this._lblBranch.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblBranch.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblBranch.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this._lblBranch.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblBranch.Location = new System.Drawing.Point(10, 57);
        this._lblBranch.Name = StringResolver.Get(-1292825574);
        this._lblBranch.Size = new System.Drawing.Size(147, 23);
        this._lblBranch.TabIndex = 12;
        this._lblBranch.Text = StringResolver.Get(-1292529479);
        // 
        // _loadingCircle
        // 
        this._loadingCircle.Active = false;
        this._loadingCircle.Color = System.Drawing.Color.CornflowerBlue;
        this._loadingCircle.InnerCircleRadius = 8;
        this._loadingCircle.Location = new System.Drawing.Point(233, 265);
        this._loadingCircle.Name = StringResolver.Get(-1292636900);
        this._loadingCircle.NumberSpoke = 24;
        this._loadingCircle.OuterCircleRadius = 9;
        this._loadingCircle.RotationSpeed = 100;
        this._loadingCircle.Size = new System.Drawing.Size(25, 25);
        this._loadingCircle.SpokeThickness = 4;
        this._loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.IE7;
        this._loadingCircle.TabIndex = 14;
        this._loadingCircle.Visible = false;
        // 
        // _pnlStart
        // 
        this._pnlStart.Appearance.BackColor = System.Drawing.Color.Transparent;
        this._pnlStart.Appearance.Options.UseBackColor = true;
        this._pnlStart.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this._pnlStart.Controls.Add(this._btnServers);
        this._pnlStart.Controls.Add(this._btnOnline);
        this._pnlStart.Location = new System.Drawing.Point(12, 73);
        this._pnlStart.Name = StringResolver.Get(-1291906883);
        this._pnlStart.Size = new System.Drawing.Size(474, 186);
        this._pnlStart.TabIndex = 15;
        // 
        // _btnServers
        // 
        this._btnServers.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._btnServers.Appearance.Options.UseFont = true;
        this._btnServers.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292667416))));
        this._btnServers.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
        this._btnServers.Location = new System.Drawing.Point(105, 102);
        this._btnServers.Name = StringResolver.Get(-1292667517);
        this._btnServers.Size = new System.Drawing.Size(269, 69);
        this._btnServers.TabIndex = 12;
        this._btnServers.Text = StringResolver.Get(-1291907005);
        this._btnServers.Click += new System.EventHandler(this._btnServers_Click);
        // 
        // _btnOnline
        // 
        this._btnOnline.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._btnOnline.Appearance.Options.UseFont = true;
        this._btnOnline.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1291906970))));
        this._btnOnline.Location = new System.Drawing.Point(105, 22);
        this._btnOnline.Name = StringResolver.Get(-1291906955);
        this._btnOnline.Size = new System.Drawing.Size(269, 66);
        this._btnOnline.TabIndex = 10;
        this._btnOnline.Text = StringResolver.Get(-1291907066);
        this._btnOnline.ToolTip = StringResolver.Get(-1291907041);
        this._btnOnline.Click += new System.EventHandler(this._btnOnline_Click);
        // 
        // _btnBack
        // 
        this._btnBack.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292669465))));
        this._btnBack.Location = new System.Drawing.Point(222, 303);
        this._btnBack.Name = StringResolver.Get(-1292669453);
        this._btnBack.Size = new System.Drawing.Size(84, 30);
        this._btnBack.TabIndex = 12;
        this._btnBack.Text = StringResolver.Get(-1291906624);
        this._btnBack.Click += new System.EventHandler(this._btnBack_Click);
        // 
        // _btnCancel
        // 
        this._btnCancel.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292820174))));
        this._btnCancel.Location = new System.Drawing.Point(402, 303);
        this._btnCancel.Name = StringResolver.Get(-1292825069);
        this._btnCancel.Size = new System.Drawing.Size(84, 30);
        this._btnCancel.TabIndex = 11;
        this._btnCancel.Text = StringResolver.Get(-1292816689);
        this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
        // 
        // _btnNext
        // 
        this._btnNext.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292669895))));
        this._btnNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
        this._btnNext.Location = new System.Drawing.Point(312, 303);
        this._btnNext.Name = StringResolver.Get(-1292669483);
        this._btnNext.Size = new System.Drawing.Size(84, 30);
        this._btnNext.TabIndex = 10;
        this._btnNext.Text = StringResolver.Get(-1292664885);
        this._btnNext.Click += new System.EventHandler(this._btnNext_Click);
        // 
        // _pnlProgress
        // 
        this._pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
        this._pnlProgress.Appearance.Options.UseBackColor = true;
        this._pnlProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this._pnlProgress.Controls.Add(this._lblStatus);
        this._pnlProgress.Controls.Add(this._progressCircle);
        this._pnlProgress.Controls.Add(this._lblHeading);
        this._pnlProgress.Location = new System.Drawing.Point(12, 73);
        this._pnlProgress.Name = StringResolver.Get(-1291906607);
        this._pnlProgress.Size = new System.Drawing.Size(474, 186);
        this._pnlProgress.TabIndex = 16;
        // 
        // _lblStatus
        // 
        this._lblStatus.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292612816), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this._lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblStatus.Location = new System.Drawing.Point(43, 91);
        this._lblStatus.Name = StringResolver.Get(-1291906585);
        this._lblStatus.Size = new System.Drawing.Size(390, 42);
        this._lblStatus.TabIndex = 16;
        this._lblStatus.Text = StringResolver.Get(-1291905519);
        // 
        // _progressCircle
        // 
        this._progressCircle.Active = false;
        this._progressCircle.Color = System.Drawing.Color.CornflowerBlue;
        this._progressCircle.InnerCircleRadius = 8;
        this._progressCircle.Location = new System.Drawing.Point(221, 146);
        this._progressCircle.Name = StringResolver.Get(-1291906576);
        this._progressCircle.NumberSpoke = 24;
        this._progressCircle.OuterCircleRadius = 9;
        this._progressCircle.RotationSpeed = 100;
        this._progressCircle.Size = new System.Drawing.Size(25, 25);
        this._progressCircle.SpokeThickness = 4;
        this._progressCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.IE7;
        this._progressCircle.TabIndex = 15;
        // 
        // _lblHeading
        // 
        this._lblHeading.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292612816), 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblHeading.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblHeading.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this._lblHeading.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblHeading.Location = new System.Drawing.Point(43, 38);
        this._lblHeading.Name = StringResolver.Get(-1292816509);
        this._lblHeading.Size = new System.Drawing.Size(390, 42);
        this._lblHeading.TabIndex = 5;
        this._lblHeading.Text = StringResolver.Get(-1291906687);
        // 
        // _lblInfo
        // 
        this._lblInfo.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292612816), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblInfo.Appearance.ForeColor = System.Drawing.Color.FromArgb(55, 58, 61);
        this._lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblInfo.Location = new System.Drawing.Point(12, 308);
        this._lblInfo.Name = StringResolver.Get(-1291906662);
        this._lblInfo.Size = new System.Drawing.Size(205, 20);
        this._lblInfo.TabIndex = 17;
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(499, 344);
        this.Controls.Add(this._loadingCircle);
        this.Controls.Add(this._btnBack);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnNext);
        this.Controls.Add(this._pnlStart);
        this.Controls.Add(this._pnlLogin);
        this.Controls.Add(this._pnlServer);
        this.Controls.Add(this._lblInfo);
        this.Controls.Add(this._pnlProgress);
        this.DoubleBuffered = true;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.Get(-1292825111))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.Get(-1291906639);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.Get(-1291906739);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm2_FormClosing);
        this.Load += new System.EventHandler(this.MainForm2_Load);
        this.Shown += new System.EventHandler(this.MainForm2_Shown);
        ((System.ComponentModel.ISupportInitialize)(this._txtAccount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtUserId.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtPassword.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._pnlLogin)).EndInit();
        this._pnlLogin.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._pnlServer)).EndInit();
        this._pnlServer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._cboServer.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._cboBranch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._pnlStart)).EndInit();
        this._pnlStart.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._pnlProgress)).EndInit();
        this._pnlProgress.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    private sealed partial class JobState
    {
        /// <summary>
        /// Deploy outcome passed from DeployWorker to its Report callbacks on the UI thread;
        /// resultCode is -1 until decided, 0 for success and 1 for a caught failure.
        /// </summary>
        public MainForm2 owner;
        public int resultCode;
        public string message;
    }

    private sealed partial class StatusUpdate
    {
        /// <summary>
        /// Carries one status text from a worker thread to the UI thread for SetStatus.
        /// </summary>
        public MainForm2 owner;
        public string text;
    }

    private sealed partial class HeadingUpdate
    {
        /// <summary>
        /// Carries one heading text from a worker thread to the UI thread for SetHeading.
        /// </summary>
        public MainForm2 owner;
        public string heading;
    }

    private sealed partial class LoadContext
    {
        /// <summary>
        /// Login result handed to Complete on the UI thread; branches holds the code-first entries,
        /// and errorMessage is set only when hasError is true.
        /// </summary>
        public MainForm2 owner;
        public ArrayList branches;
        public bool hasError;
        public string errorMessage;
    }

    private sealed partial class CallbackCache
    {
        /// <summary>
        /// Cached once by StartDeploy, so the deploy-started callback is not recreated on later
        /// deploys.
        /// </summary>
        public static UiCallback callback;
        public static readonly CallbackCache instance = new CallbackCache();
    }

    /// <summary>
    /// Parameterless callback type that Invoke runs on the UI thread for every cross-thread update
    /// in the form.
    /// </summary>
    private delegate void UiCallback();
}
