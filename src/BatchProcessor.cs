internal sealed partial class BatchProcessor {
    /// <summary>
    /// Form on whose thread every progress callback runs through Invoke. RunBatch casts it to
    /// MainForm for the summary and per-item reports, so a form of another type makes those casts
    /// throw.
    /// </summary>
    private DevExpress.XtraEditors.XtraForm _form;
    private Connection _connection;
    /// <summary>
    /// Keys checked one by one in RunBatch. SetPendingKeys stores the caller's list itself, not a
    /// copy, so the Clear at the end of a run also empties the caller's list.
    /// </summary>
    private System.Collections.ArrayList _pendingKeys;
    /// <summary>
    /// When true, RunBatch first replaces the key list from the database through LoadPendingKeys.
    /// </summary>
    private bool _reloadOnRun;
    private string _sourcePath = string.Empty;
    private DataContext _dataContext = new DataContext();
    public BatchProcessor(Connection connection, DevExpress.XtraEditors.XtraForm form, DataContext dataContext, string sourcePath) {
        _form = form;
        _dataContext = dataContext;
        _sourcePath = sourcePath;
        _connection = connection;
    }
    public void SetReloadOnRun(bool reload) {
        _reloadOnRun = reload;
    }
    public void SetPendingKeys(System.Collections.ArrayList keys) {
        _pendingKeys = keys;
    }
    /// <summary>
    /// Rebuilds the key list from a query result, taking one text value per row from a resolved
    /// column. A nonzero result from the query, or a null table, returns early and leaves the
    /// previous list in place, so RunBatch then works on whatever list was there before.
    /// </summary>
    private void LoadPendingKeys() {
        string sql = StringResolver.Get(-1292217352);
        sql += StringResolver.Get(-1292217426);
        DataAccess access = new DataAccess(_connection);
        // The first statement is run only for its effect, and its result is not checked.
        access.Execute(sql);
        System.Data.DataTable table = null;
        if (access.Execute(StringResolver.Get(-1292815181), ref table, true) > 0) {
            return;
        }
        if (table == null) {
            return;
        }
        _pendingKeys = new System.Collections.ArrayList();
        foreach (System.Data.DataRow row in table.Rows) {
            string key = DataHelper.ToText(row[StringResolver.Get(-1292883069)]);
            _pendingKeys.Add(key);
        }
    }
    /// <summary>
    /// Runs a lock and validation step on the source path, then the global schema checks, then a
    /// fixed set of checks for every pending key, reporting each stage to the form. The key list
    /// must not be null, either set beforehand or loaded when reload is on, because its Count is
    /// read before any check. The failure count rises by one for each check that reports errors,
    /// not by the number of errors.
    /// </summary>
    public void RunBatch() {
        // Each Invoke runs a ProgressState callback on the form's thread and waits for it, so the
        // fields a callback shows must be set before its Invoke. One state object is reused
        // through the whole run.
        BatchProcessor.ProgressState state = new BatchProcessor.ProgressState();
        state.Owner = this;
        state.StatusText = string.Empty;
        state.Message = string.Empty;
        string errors;
        int failures;
        int errorCount = 0;
        failures = 0;
        state.Current = 0d;
        state.Total = 0d;
        if (_reloadOnRun) {
            LoadPendingKeys();
        }
        state.Total = _pendingKeys.Count;
        state.Step = 0;
        _form.Invoke(new BatchProcessor.UiCallback(state.ShowStarted));
        ColumnResolver resolver;
        DataContext context;
        ProfileValidator validator;
        string validationError = string.Empty;
        validator = new ProfileValidator(_connection);
        // A nonzero result from SubmitValue ends the run after a lock-failure report, before the
        // validator is released and before any check runs.
        if (validator.SubmitValue(_sourcePath) != 0) {
            state.StatusText = StringResolver.Get(-1292227885);
            _form.Invoke(new BatchProcessor.UiCallback(state.ShowLockFailed));
            return;
        }
        // A validation failure appends the validator's message to the status text, releases the
        // validator and stops, so no checks run.
        if (validator.ValidateAll(out validationError) != 0) {
            state.StatusText = StringResolver.Get(-1292227846) + validationError;
            _form.Invoke(new BatchProcessor.UiCallback(state.ShowValidationFailed));
            validator.Release();
            return;
        }
        state.Message = StringResolver.Get(-1292227933);
        _form.Invoke(new BatchProcessor.UiCallback(state.ShowValidated));
        // On success, the validator is released after both validation calls, and before the
        // context that the checks use is opened.
        validator.Release();
        validator = null;
        // The context is built and opened on the same source path, then prepared, before the
        // resolver that uses it for every check is created.
        context = new DataContext(_sourcePath);
        context.Open(_sourcePath);
        context.Open();
        context.Prepare();
        resolver = new ColumnResolver(_connection, context);
        errors = string.Empty;
        // Five checks over the whole database come first. Each gives an error count and a message:
        // a count above zero adds one failure, and a non-empty message is appended to errors after
        // a resolved separator. Example: counts 3, 0, 2, 0, 0 give failures 2, whatever the
        // messages say.
        state.Message = resolver.CheckColumns(AppSettings.CurrentDatabase, string.Empty, out errorCount);
        if (errorCount > 0) {
            failures++;
        }
        if (!state.Message.Equals(string.Empty)) {
            errors = errors + StringResolver.Get(-1292827653) + state.Message;
        }
        state.Message = resolver.CheckColumns(out errorCount);
        if (errorCount > 0) {
            failures++;
        }
        if (!state.Message.Equals(string.Empty)) {
            errors = errors + StringResolver.Get(-1292827653) + state.Message;
        }
        state.Message = resolver.CheckIndexes(out errorCount);
        if (errorCount > 0) {
            failures++;
        }
        if (!state.Message.Equals(string.Empty)) {
            errors = errors + StringResolver.Get(-1292827653) + state.Message;
        }
        state.Message = resolver.CheckTables(out errorCount);
        if (errorCount > 0) {
            failures++;
        }
        if (!state.Message.Equals(string.Empty)) {
            errors = errors + StringResolver.Get(-1292827653) + state.Message;
        }
        state.Message = resolver.CheckDefaults(out errorCount);
        if (errorCount > 0) {
            failures++;
        }
        if (!state.Message.Equals(string.Empty)) {
            errors = errors + StringResolver.Get(-1292827653) + state.Message;
        }
        // An error text that is blank after trimming picks the success summary; otherwise the
        // resolved prefix is joined to all collected messages.
        if (errors.Trim().Equals(string.Empty)) {
            state.Message = StringResolver.Get(-1292217648);
        } else {
            state.Message = StringResolver.Get(-1292217690) + errors;
        }
        ((MainForm)(object)_form).Invoke(new BatchProcessor.UiCallback(state.ShowCheckResult));
        // Current is reset here because per-key progress counts from zero, apart from the global
        // checks.
        errors = string.Empty;
        state.Current = 0d;
        foreach (string key in _pendingKeys) {
            // Errors are cleared for each key, so each item's report holds only its own messages,
            // while failures keeps adding across all keys and the global checks.
            errors = string.Empty;
            state.Message = resolver.CheckTables(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckIndexes(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckColumns(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckConstraints(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckKeys(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckDefaults(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckTriggers(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckViews(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckSequences(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckFunctions(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckProcedures(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckRecords(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            state.Message = resolver.CheckSettings(key, out errorCount);
            if (errorCount > 0) {
                failures++;
            }
            if (!state.Message.Equals(string.Empty)) {
                errors = errors + StringResolver.Get(-1292827653) + state.Message;
            }
            // Current is raised before the message is built, so the first key is reported as item
            // 1. With three keys the reports read 1, 2 and 3 against a Total of 3.
            state.Current = state.Current + 1d;
            if (errors.Trim().Equals(string.Empty)) {
                state.Message = StringResolver.Get(-1292228015) + state.Current.ToString() + StringResolver.Get(-1292228007) + key + StringResolver.Get(-1292227983);
            } else {
                state.Message = StringResolver.Get(-1292228015) + state.Current.ToString() + StringResolver.Get(-1292228007) + key + StringResolver.Get(-1292236842) + errors;
            }
            ((MainForm)(object)_form).Invoke(state.Callback ?? (state.Callback = new BatchProcessor.UiCallback(state.ShowItemResult)));
        }
        // The context is closed and the connection refreshed once all keys are done, before the
        // final status is chosen.
        context.Close();
        context = null;
        _connection.Refresh(true);
        // Only a run in which no check, global or per key, reported errors writes the log entry
        // for the source path.
        if (failures == 0) {
            state.StatusText = StringResolver.Get(-1292217506);
            LogWriter log = new LogWriter();
            log.Open();
            log.Write(StringResolver.Get(-1292227646), _sourcePath);
            log.Save();
        } else {
            state.StatusText = StringResolver.Get(-1292217579);
        }
        // After this, a later RunBatch without reload or a new SetPendingKeys has a Count of 0 and
        // runs no per-key checks.
        _pendingKeys.Clear();
        _form.Invoke(new BatchProcessor.UiCallback(state.ShowFinished));
    }
    private sealed partial class ProgressState {
        public BatchProcessor Owner;
        /// <summary>
        /// Number of keys finished so far; Total holds the key count taken before validation.
        /// </summary>
        public double Current;
        public double Total;
        public int Step;
        public string StatusText;
        public string Message;
        /// <summary>
        /// Cached delegate for the per-item report, created on the first key and reused for the
        /// rest.
        /// </summary>
        public BatchProcessor.UiCallback Callback;
        public ProgressState() {
        }
    }
    /// <summary>
    /// Parameterless callback type passed to the form's Invoke.
    /// </summary>
    private delegate void UiCallback();
}
