using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The log of what was done (the audit trail that AuditLog writes), in a window of its own over
/// the form that asks for it: the rows about one document when a key is given, otherwise the
/// latest rows, newest first. The window's caption is the caller's. Handed the setup form
/// (MainForm, with its progress bar, status and list), Run/Start runs the setup's action instead,
/// on a worker thread that reports to that form.
/// </summary>
public sealed class ActionDialog : XtraForm
{
    /// <summary>How many rows the log shows at the most.</summary>
    private const int MaxRows = 500;

    private readonly string key;
    private readonly Form owner;
    private GridControl grid;
    private GridView view;
    private LabelControl statusLabel;
    private SimpleButton closeButton;

    public ActionDialog(string caption, string key, Form owner)
    {
        this.InitializeComponent();
        this.Text = caption;
        this.key = key ?? string.Empty;
        this.owner = owner;
    }

    /// <summary>
    /// Over the setup form: runs its action (<see cref="RunAction"/>). Over any other form: reads
    /// the log and shows it over its owner until it is closed.
    /// </summary>
    public void Run()
    {
        if (this.owner is MainForm)
        {
            this.RunAction((MainForm)this.owner);
            return;
        }
        this.amxs();
    }

    public void Start() { this.Run(); }

    /// <summary>Reads the log and shows it over its owner until it is closed.</summary>
    public void amxs()
    {
        this.LoadLog();
        this.ShowDialog(this.owner);
    }

    /// <summary>
    /// The setup's action on the package file (the setting BackupFileName, beside the program),
    /// by the session's mode: Restore takes its records in (RecordImporter); Import takes its
    /// tables in one by one (ProcessingTask); otherwise it is checked against the database, at the
    /// office against the current database (BatchProcessor), at a branch or outlet against the
    /// branch's (BatchPostingWorker). The worker runs on a thread of its own with a connection of
    /// its own, and reports each step to the form.
    /// </summary>
    private void RunAction(MainForm form)
    {
        string path = Path.Combine(Application.StartupPath, AppSettings.BackupFileName);
        Connection connection = new Connection(AppContext.ConnectionString);
        DataContext package = new DataContext(path);
        ThreadStart work;
        if (AppSettings.Mode == AppSettings.RunMode.Restore)
        {
            work = new RecordImporter(connection, form, package, path).RunImportSteps;
        }
        else if (AppSettings.Mode == AppSettings.RunMode.Import)
        {
            ProcessingTask task = new ProcessingTask(connection, form, package, path);
            task.SetPendingItems(PackageTables(path));
            work = task.Execute;
        }
        else if (AppSettings.ajta == AppSettings.LanguageMode.inKantor)
        {
            BatchProcessor processor = new BatchProcessor(connection, form, package, path);
            processor.SetPendingKeys(PackageTables(path));
            work = processor.RunBatch;
        }
        else
        {
            BatchPostingWorker worker = new BatchPostingWorker(connection, form, package, path);
            worker.SetPendingItems(PackageTables(path));
            work = worker.Run;
        }
        new Thread(work) { IsBackground = true }.Start();
    }

    /// <summary>The tables of the package file, by name; none when it is not there or cannot be read.</summary>
    private static ArrayList PackageTables(string path)
    {
        ArrayList names = new ArrayList();
        DataContext package = new DataContext(path);
        DataTable tables = null;
        string error;
        if (File.Exists(path) && package.Connect() == 0
            && package.Fill("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name", ref tables, out error) == 0)
        {
            foreach (DataRow row in tables.Rows)
            {
                names.Add(Convert.ToString(row["name"]));
            }
        }
        package.Close();
        return names;
    }

    /// <summary>Reads the log's rows into the grid; a log that cannot be read says why below it.</summary>
    private void LoadLog()
    {
        DataAccess access = new DataAccess(AppContext.Connection);
        access.SetQuery("SELECT logged_at, module, action, subject, document_no, user_id, station, description FROM audit_log");
        if (this.key.Length > 0)
        {
            access.Add(" WHERE document_no = ", this.key);
            access.Add(" OR reference = ", this.key);
        }
        access.Add(" ORDER BY logged_at DESC, id DESC LIMIT " + MaxRows);
        DataTable rows = null;
        string error;
        if (access.Fill("audit_log", ref rows, out error, true) != 0)
        {
            this.statusLabel.Text = error;
            return;
        }
        this.grid.DataSource = rows;
        this.statusLabel.Text = rows.Rows.Count.ToString();
    }

    private void InitializeComponent()
    {
        this.grid = new GridControl();
        this.view = new GridView();
        this.statusLabel = new LabelControl();
        this.closeButton = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.view)).BeginInit();
        this.SuspendLayout();
        // 
        // grid
        // 
        this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.grid.Location = new Point(12, 12);
        this.grid.MainView = this.view;
        this.grid.Name = "grid";
        this.grid.Size = new Size(676, 380);
        this.grid.TabIndex = 0;
        this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.view });
        this.view.GridControl = this.grid;
        this.view.Name = "view";
        this.view.OptionsBehavior.Editable = false;
        // 
        // statusLabel
        // 
        this.statusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.statusLabel.Location = new Point(12, 406);
        this.statusLabel.Name = "statusLabel";
        // 
        // closeButton
        // 
        this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new Point(604, 400);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(84, 26);
        this.closeButton.TabIndex = 1;
        this.closeButton.Text = "Close";
        // 
        // ActionDialog
        // 
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(700, 436);
        this.Controls.Add(this.grid);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.closeButton);
        this.MinimizeBox = false;
        this.Name = "ActionDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.view)).EndInit();
        this.ResumeLayout(false);
    }
}
