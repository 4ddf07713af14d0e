/*
 * Runs a file import from start to finish and keeps a form informed as it goes. Execute first
 * checks the file with a ProfileValidator. It then calls the importer once for the branch code and
 * three times for each pending item, and counts every step whose result is positive as a failure.
 * All progress lives in one ProgressState object, which Execute updates before each form.Invoke so
 * that the callbacks read the latest counts and messages. SetPendingItems must be called before
 * Execute, and Execute empties that list when it finishes.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed partial class ProcessingTask
{
    public ProcessingTask(Connection connection, XtraForm form, DataContext dataContext, string filePath)
    {
        this.form = form;
        this.dataContext = dataContext;
        this.filePath = filePath;
        this.connection = connection;
    }

    public void SetActive(bool active)
    {
        this.active = active;
    }

    /// <summary>
    /// Stores the caller's list itself rather than a copy, so the Clear at the end of Execute also
    /// empties the caller's list.
    /// </summary>
    public void SetPendingItems(ArrayList items)
    {
        this.pendingItems = items;
    }

    public void Execute()
    {
        ProcessingTask.ProgressState progress = new ProcessingTask.ProgressState();
        progress.owner = this;
        progress.resultMessage = string.Empty;
        progress.statusText = string.Empty;
        int result = 0;
        int failures = 0;
        progress.processed = 0.0;
        progress.total = 0.0;
        // The total is the number of items only; the branch-level step before the loop is not
        // counted in it.
        progress.total = (double)this.pendingItems.Count;
        int phase = 0;
        progress.phase = phase;
        // Invoke runs the callback on the form's thread and waits for it to return, so the form
        // gets phase 0 and the total before validation starts.
        this.form.Invoke(new ProcessingTask.UiCallback(progress.efc));
        string readError = string.Empty;
        ProfileValidator validator = new ProfileValidator(this.connection);
        // A nonzero return from either check ends the import before anything is written.
        if (validator.SubmitValue(this.filePath) != 0)
        {
            progress.resultMessage = "Error in validating Excel file, aborting import";
            this.form.Invoke(new ProcessingTask.UiCallback(progress.efd));
            return;
        }
        if (validator.ValidateBasic(out readError) != 0)
        {
            progress.resultMessage = "Error in reading Excel file, aborting import " + readError;
            this.form.Invoke(new ProcessingTask.UiCallback(progress.efe));
            validator.Release();
            return;
        }
        progress.statusText = "Excel file Read";
        this.form.Invoke(new ProcessingTask.UiCallback(progress.eff));
        // On success, the validator is released after both checks; a failed read releases it
        // before its return.
        validator.Release();
        validator = null;
        DataContext context = new DataContext(this.filePath);
        context.Connect(this.filePath);
        context.Connect();
        context.Connect();
        afd importer = new afd(this.connection, context);
        string errors = string.Empty;
        progress.statusText = importer.agsj(AppSettings.BranchCode, string.Empty, out result);
        // Each step adds at most one failure, so one item can add up to three. For example, two
        // items with a single failing step give failures = 1 and the error message at the end.
        if (result > 0)
        {
            failures++;
        }
        if (!progress.statusText.Equals(string.Empty))
        {
            errors = errors + "\nLast why Excel insert failed: " + progress.statusText;
        }
        errors = string.Empty;
        progress.processed = 0.0;
        foreach (string item in this.pendingItems)
        {
            errors = string.Empty;
            progress.statusText = importer.agsj(item, out result);
            if (result > 0)
            {
                failures++;
            }
            if (!progress.statusText.Equals(string.Empty))
            {
                errors = errors + "\nLast why Excel insert failed: " + progress.statusText;
            }
            progress.statusText = importer.agsk(item, out result);
            if (result > 0)
            {
                failures++;
            }
            if (!progress.statusText.Equals(string.Empty))
            {
                errors = errors + "\nLast why Excel insert failed: " + progress.statusText;
            }
            progress.statusText = importer.agsl(item, out result);
            if (result > 0)
            {
                failures++;
            }
            if (!progress.statusText.Equals(string.Empty))
            {
                errors = errors + "\nLast why Excel insert failed: " + progress.statusText;
            }
            // The counter is raised before the text is built, so the first item reads "Processing
            // 1 of ...".
            progress.processed += 1.0;
            // Errors are reset for each table, so a table is reported as completed with errors only
            // when one of its own steps failed.
            if (errors.Trim().Equals(string.Empty))
            {
                progress.statusText = "Processing " + progress.processed.ToString() + " of " + item + " successfully completed";
            }
            else
            {
                progress.statusText = "Processing " + progress.processed.ToString() + " of " + item + " completed with error(s)" + errors;
            }
            // The delegate is created on the first item and reused from progressCallback for every
            // later item.
            this.form.Invoke(progress.progressCallback ?? (progress.progressCallback = new ProcessingTask.UiCallback(progress.efg)));
        }
        context.Close();
        context = null;
        this.connection.Refresh(true);
        // Only a run with no failed step writes the file path to the log under the terminal mode
        // key and saves it.
        if (failures == 0)
        {
            progress.resultMessage = "Process successfully completed with files in the folder(s) disposed by the program. Click on 'Tables Export' button to process remaining files, if any.";
            this.filePath.Substring(0, this.filePath.LastIndexOf("\\"));
            LogWriter logWriter = new LogWriter();
            logWriter.Open();
            logWriter.Write("Terminal mode directory", this.filePath);
            logWriter.Save();
        }
        else
        {
            progress.resultMessage = "Process completed with some error(s)";
        }
        // The list is emptied before the final callback, so calling Execute again without setting
        // new items processes nothing.
        this.pendingItems.Clear();
        this.form.Invoke(new ProcessingTask.UiCallback(progress.efh));
    }

    private XtraForm form;

    private Connection connection;

    private ArrayList pendingItems;

    private bool active;

    private string filePath = string.Empty;

    private DataContext dataContext = new DataContext();

    private sealed partial class ProgressState
    {
        public ProcessingTask owner;

        /// <summary>
        /// These are doubles that count items, and processed restarts at zero before the loop.
        /// </summary>
        public double processed;

        public double total;

        public int phase;

        public string resultMessage;

        public string statusText;

        public ProcessingTask.UiCallback progressCallback;
    }

    /// <summary>
    /// A parameterless callback passed to form.Invoke so that the ProgressState methods run on the
    /// form's thread.
    /// </summary>
    private delegate void UiCallback();
}
