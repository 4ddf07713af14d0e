internal sealed partial class RecordImporter {
    /// <summary>
    /// Form on whose thread every progress and error callback runs through Invoke.
    /// </summary>
    private DevExpress.XtraEditors.XtraForm _form;
    private ComboBinder _comboBinder;
    private Connection _connection;
    private ReportOptions _reportOptions = new ReportOptions();
    private string _sourcePath = string.Empty;
    private DataContext _dataContext = new DataContext();
    public RecordImporter(Connection connection, DevExpress.XtraEditors.XtraForm form, DataContext dataContext, string sourcePath) {
        _form = form;
        _dataContext = dataContext;
        _sourcePath = sourcePath;
        _connection = connection;
        _comboBinder = new ComboBinder(_connection);
    }
    /// <summary>
    /// Runs two setup statements, the second with the key, on a data access built for the current
    /// user rather than the importer's connection, then runs a query. A nonzero result from the
    /// query fills ErrorText, shows it on the form and returns false.
    /// </summary>
    private bool ValidateRecord(string key) {
        RecordImporter.ValidationState state = new RecordImporter.ValidationState();
        state.Owner = this;
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.Execute(StringResolver.Get(-1292213858));
        access.Execute(StringResolver.Get(-1292534707), key);
        System.Data.DataTable table = null;
        state.ErrorText = string.Empty;
        if (access.Execute(StringResolver.Get(-1292815181), ref table, out state.ErrorText, true) > 0) {
            _form.Invoke(new RecordImporter.UiCallback(state.ShowError));
            return false;
        }
        return true;
    }
    /// <summary>
    /// Prepares the import source, then runs the runner's steps in a fixed order on one BatchWriter
    /// and commits them together. A preparation error code stops the run before Begin, after a
    /// message chosen by that code is shown. Only a failed commit counts as a failure; the messages
    /// the steps return are shown but not checked.
    /// </summary>
    public void RunImportSteps() {
        RecordImporter.StepState state = new RecordImporter.StepState();
        state.Owner = this;
        state.StatusText = string.Empty;
        state.Message = string.Empty;
        state.ErrorCode = string.Empty;
        ImportStepRunner runner;
        RecordImporter.MessageHolder holder;
        int failures = 0;
        state.Count = 0;
        runner = new ImportStepRunner(_connection, _dataContext, _sourcePath);
        string sourceName = string.Empty;
        // Prepare returns the source name and sets ErrorCode; an empty code means preparation
        // succeeded.
        sourceName = runner.Prepare(StringResolver.Get(-1292426256), out state.ErrorCode);
        if (!state.ErrorCode.Equals(string.Empty)) {
            holder = new RecordImporter.MessageHolder();
            holder.State = state;
            holder.Text = string.Empty;
            // Two known error codes each get their own message, and the first includes the source
            // name. Any other code shows empty text.
            if (holder.State.ErrorCode.Equals(StringResolver.Get(-1292215652))) {
                holder.Text = StringResolver.Get(-1292213926) + sourceName + StringResolver.Get(-1292213989);
            } else if (holder.State.ErrorCode.Equals(StringResolver.Get(-1292215671))) {
                holder.Text = StringResolver.Get(-1292210494);
            }
            _form.Invoke(new RecordImporter.UiCallback(holder.ShowMessage));
            return;
        }
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStarted));
        BatchWriter writer = new BatchWriter();
        writer.Begin();
        // The steps run out of their numeric order: 5, 1, 4, 2, 3, 6, then step 1 again with the
        // source name, 8, 9, 7, then 10 to 15. Each ShowStep callback is numbered by call
        // position, so ShowStep1 reports ImportStep5, and reordering the calls changes which step
        // each callback shows.
        state.Message = runner.ImportStep5(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep1));
        state.Message = runner.ImportStep1(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep2));
        state.Message = runner.ImportStep4(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep3));
        state.Message = runner.ImportStep2(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep4));
        state.Message = runner.ImportStep3(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep5));
        state.Message = runner.ImportStep6(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep6));
        state.Message = runner.ImportStep1(ref writer, sourceName);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep7));
        state.Message = runner.ImportStep8(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep8));
        state.Message = runner.ImportStep9(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep9));
        state.Message = runner.ImportStep7(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep10));
        state.Message = runner.ImportStep10(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep11));
        state.Message = runner.ImportStep11(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep12));
        state.Message = runner.ImportStep12(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep13));
        state.Message = runner.ImportStep13(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep14));
        state.Message = runner.ImportStep14(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep15));
        state.Message = runner.ImportStep15(ref writer);
        _form.Invoke(new RecordImporter.UiCallback(state.ShowStep16));
        // Every step shares the writer passed by reference, so all their work is committed in one
        // call. A nonzero result selects both the failure message and the failure status.
        if (writer.Commit(out state.ErrorCode) != 0) {
            state.Message = StringResolver.Get(-1292210227);
            failures++;
        } else {
            state.Message = StringResolver.Get(-1292210304);
        }
        _form.Invoke(new RecordImporter.UiCallback(state.ShowCommitResult));
        _form.Invoke(new RecordImporter.UiCallback(state.ShowCompleted));
        if (failures == 0) {
            state.StatusText = StringResolver.Get(-1292210243);
        } else {
            state.StatusText = StringResolver.Get(-1292210320);
        }
        _form.Invoke(new RecordImporter.UiCallback(state.ShowFinished));
    }
    private sealed partial class MessageHolder {
        /// <summary>
        /// Message text built for the preparation error, kept with the state so its callback can
        /// read both.
        /// </summary>
        public string Text;
        public RecordImporter.StepState State;
        public MessageHolder() {
        }
    }
    private sealed partial class StepState {
        public RecordImporter Owner;
        public string StatusText;
        public int Count;
        public string Message;
        /// <summary>
        /// Set by Prepare and later by Commit, so the same field serves both.
        /// </summary>
        public string ErrorCode;
        public StepState() {
        }
    }
    private sealed partial class ValidationState {
        /// <summary>
        /// Filled by the query in ValidateRecord through its out parameter and read when the error
        /// is shown.
        /// </summary>
        public string ErrorText;
        public RecordImporter Owner;
        public ValidationState() {
        }
    }
    private delegate void UiCallback();
}
