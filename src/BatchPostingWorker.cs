/*
 * A background routine that validates a source package and its pending items against the database,
 * and reports progress to the owning form. Run can reload pending items from the database, then
 * checks the profile at sourcePath. It opens a DataContext on that path and runs a fixed set of
 * package-level and per-item RecordValidator checks, adding failed checks to one running total.
 * Progress goes to the UI through form_asal.Invoke with WorkerState callbacks; past the first
 * update, form_asal is cast to MainForm. When no check failed, the source path is written to the
 * log.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

sealed partial class BatchPostingWorker
{
    #region Deklarasi
    private XtraForm form_asal;
    private DataContext dataContext = new DataContext();
    private Connection connection;
    /// <summary>
    /// The item keys to process. SetPendingItems stores the caller's list itself, so the Clear at
    /// the end of Run also empties the caller's list. This must be non-null when Run starts, unless
    /// a reload supplies it.
    /// </summary>
    private ArrayList pendingItems;
    private string sourcePath = string.Empty;
    /// <summary>
    /// When true, Run replaces pendingItems from the database before processing.
    /// </summary>
    private bool reloadRequested = false;
    #endregion

    #region Konstruktor

    /// <summary>
    /// konstruktor dengan 4 parameter
    /// </summary>
    public BatchPostingWorker(Connection connection, XtraForm form, DataContext context, string path)
    {
        form_asal = form;
        dataContext = context;
        sourcePath = path;
        this.connection = connection;
    }
    #endregion

    #region FungsiProcedure

    public void SetReloadRequested(bool value)
    {
        reloadRequested = value;
    }

    public void SetPendingItems(ArrayList items)
    {
        pendingItems = items;
    }

    private void LoadPendingItems()
    {
        System.Data.DataTable table;
        string query = StringResolver.sen(-1292217009);
        DataAccess access = new DataAccess(connection);
        access.SetQuery(query);
        table = null;

        // A positive Fill result is treated as failure. That, or a null table, leaves pendingItems
        // as it was. Otherwise a new list with one text value per row replaces it.
        if (access.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
            return;

        if (table == null)
            return;

        pendingItems = new ArrayList();

        foreach (DataRow row in table.Rows)
        {
            string item = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
            pendingItems.Add(item);
        }
    }

    /// <summary>
    /// A resultCode above 0 counts as one failed check. Any non-empty message is appended after a
    /// separator whatever the code, so a check can add text without raising the count. For example,
    /// codes 0, 2, 1 add 2 to errorCount.
    /// </summary>
    private static void CollectResult(string message, int resultCode, ref int errorCount, ref string errors)
    {
        if (resultCode > 0)
            errorCount++;

        if (!message.Equals(string.Empty))
            errors = errors + StringResolver.sen(-1292827653) + message;
    }
    #endregion

    #region RutinFungsi
    public void Run()
    {
        #region Deklarasi Variable Lokal
        // Holds the data shared with the UI callbacks. Control.Invoke runs each callback
        // synchronously, so a callback sees the field values as they were at that call.
        WorkerState state = new WorkerState();
        state.Owner = this;
        state.Summary = string.Empty;
        state.Message = string.Empty;
        state.ProcessedCount = 0;
        state.TotalCount = 0;

        string pesan;
        int ii;
        #endregion

        #region Variable Lokal
        // jum receives each check's result code, and ii is the failure count across both stages.
        // pesan gathers the messages for the current stage or item.
        int jum = 0;
        ii = 0;
        #endregion

        #region proses request tarik barang
        if (reloadRequested)
            LoadPendingItems();
        #endregion

        #region prosedur tarik barang
        // TotalCount is taken after any reload, so it counts the items actually processed.
        state.TotalCount = pendingItems.Count;
        state.Step = 0;
        form_asal.Invoke(new ProgressCallback(state.abva));

        RecordValidator validator;
        DataContext context;
        ProfileValidator profile;
        string validationMessage = string.Empty;

        profile = new ProfileValidator(connection);
        // A non-zero SubmitValue ends the run before any validation. A failed ValidateStandard
        // appends its message to the summary and releases the profile before returning.
        if (profile.SubmitValue(sourcePath) != 0)
        {
            state.Summary = StringResolver.sen(-1292227885);
            ((MainForm)form_asal).Invoke(new ProgressCallback(state.abvb));
            return;
        }

        if (profile.ValidateStandard(out validationMessage) != 0)
        {
            state.Summary = StringResolver.sen(-1292227846) + validationMessage;
            ((MainForm)form_asal).Invoke(new ProgressCallback(state.abvc));
            profile.Release();
            return;
        }

        state.Message = StringResolver.sen(-1292217086);
        ((MainForm)form_asal).Invoke(new ProgressCallback(state.abvd));
        profile.Release();
        profile = null;

        // The validator compares the database connection with this context opened on the package
        // path.
        context = new DataContext(sourcePath);
        context.Connect(sourcePath);
        context.Connect();
        context.Connect();
        validator = new RecordValidator(connection, context);
        pesan = string.Empty;

        // Runs the package-level checks. Only the first receives the branch code. Their messages
        // decide the text of the stage report below, while their codes add to ii.
        state.Message = validator.vec(AppSettings.BranchCode, string.Empty, out jum);
        CollectResult(state.Message, jum, ref ii, ref pesan);

        state.Message = validator.vec(out jum);
        CollectResult(state.Message, jum, ref ii, ref pesan);

        state.Message = validator.ved(out jum);
        CollectResult(state.Message, jum, ref ii, ref pesan);

        state.Message = validator.vee(out jum);
        CollectResult(state.Message, jum, ref ii, ref pesan);

        state.Message = validator.vef(out jum);
        CollectResult(state.Message, jum, ref ii, ref pesan);

        state.Message = validator.veg(out jum);
        CollectResult(state.Message, jum, ref ii, ref pesan);

        // Only the message text chooses between the two reports, so a failed check with an empty
        // message still reports as clean here but counts in ii.
        if (pesan.Trim().Equals(string.Empty))
            state.Message = StringResolver.sen(-1292217648);
        else
            state.Message = StringResolver.sen(-1292217690) + pesan;

        ((MainForm)form_asal).Invoke(new ProgressCallback(state.abve));

        // Package-level messages are dropped here, and pesan is reset for each item, so each
        // item's message carries only the errors collected for that item.
        pesan = string.Empty;
        state.ProcessedCount = 0;

        foreach (string item in pendingItems)
        {
            // pesan is reset here, so each item's report lists only that item's messages.
            pesan = string.Empty;
            state.Message = validator.vec(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            state.Message = validator.ved(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            state.Message = validator.vee(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            state.Message = validator.vef(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            state.Message = validator.veg(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            state.Message = validator.veh(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            state.Message = validator.vei(item, out jum);
            CollectResult(state.Message, jum, ref ii, ref pesan);

            // The count is raised before the message is built, so the first item is reported as 1.
            state.ProcessedCount = state.ProcessedCount + 1;

            if (pesan.Trim().Equals(string.Empty))
                state.Message = StringResolver.sen(-1292228015) + state.ProcessedCount.ToString() + StringResolver.sen(-1292217671) + item + StringResolver.sen(-1292227983);
            else
                state.Message = StringResolver.sen(-1292228015) + state.ProcessedCount.ToString() + StringResolver.sen(-1292217671) + item + StringResolver.sen(-1292236842) + pesan;

            ((MainForm)form_asal).Invoke(new ProgressCallback(state.abvf));
        }

        // The package context is closed and the connection refreshed before the final summary is
        // built.
        context.Close();
        context = null;
        connection.Refresh(true);

        // ii covers the package stage and every item. Only zero gives the success summary, which
        // includes TotalCount, and the log entry for sourcePath.
        if (ii == 0)
        {
            state.Summary = StringResolver.sen(-1292217763);
            state.Summary = state.Summary + StringResolver.sen(-1292227210) + state.TotalCount.ToString() + StringResolver.sen(-1292217853);
            sourcePath.Substring(0, sourcePath.LastIndexOf(StringResolver.sen(-1292828526)));
            LogWriter log = new LogWriter();
            log.Open();
            log.Write(StringResolver.sen(-1292227646), sourcePath);
            log.Save();
        }
        else
        {
            state.Summary = StringResolver.sen(-1292217810);
        }

        // Emptied after processing, so a later Run needs new items from SetPendingItems or a
        // reload.
        pendingItems.Clear();
        ((MainForm)form_asal).Invoke(new ProgressCallback(state.abvg));
        #endregion
    }
    #endregion

    private sealed partial class WorkerState
    {
        /// <summary>
        /// Links the callbacks back to the worker that owns this state.
        /// </summary>
        public BatchPostingWorker Owner;
        public double ProcessedCount;
        public double TotalCount;
        public int Step;
        public string Summary;
        public string Message;
    }

    #region delegate procedure

    /// <summary>
    /// Takes no parameters; each callback reads what it needs from the WorkerState fields.
    /// </summary>
    private delegate void ProgressCallback();
    #endregion
}
