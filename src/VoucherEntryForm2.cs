/*
 * A DevExpress entry form edits one document made of detail lines, each with a debit or credit
 * amount, and reads, saves and deletes those lines in one table through DataAccess and
 * BatchWriter. The grid is bound to an in-memory DataTable that InitDetailTable rebuilds. Each
 * cell edit fills in the line's name, currency, rate and computed amount, marks the line's state
 * column, and recomputes the debit and credit totals. The editMode field drives the whole flow:
 * the constructors pick New or Edit, Load calls NewEntry or LoadEntry, a save moves to Saved, a
 * delete moves to Deleted, and SetToolbar applies each mode to the buttons. A save needs equal,
 * non-zero totals; for a stored entry it compares the stored lines with the grid and queues
 * deletes, updates and inserts for a single commit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed class VoucherEntryForm2 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Helper objects are built in the constructors, from AppContext.svo or with no arguments.
    /// codeTracker is the exception: the Load handler creates it, so number generation and release
    /// only work once the form has loaded.
    /// </summary>
    private DataAccess dataAccess;
    private ComboBinder comboBinder;
    private DefaultOptions defaultOptions;
    private ConfigReader2 configReader;
    private PriceCalculator priceCalculator;
    private CodeTracker codeTracker;
    private AccessChecker accessChecker;

    /// <summary>
    /// Rows bound to gridDetail. InitDetailTable replaces this table on every reset and load, so
    /// the grid must be rebound to the new instance each time.
    /// </summary>
    private DataTable detailTable;
    /// <summary>
    /// Highest line sequence seen so far. LoadEntry sets it from the numeric part of the stored row
    /// ids, and each new grid row increments it before building its id. For example, if the stored
    /// ids yield 3 and 5, the next new row uses 6.
    /// </summary>
    private int lastSequence;
    private bool newRowPending;
    private DataHelper.EditMode editMode;
    /// <summary>
    /// Set by every committed cell change and cleared when the grid loses focus, after the totals
    /// have been recomputed once.
    /// </summary>
    private bool gridChanged;

    /// <summary>
    /// Both values come from StringResolver when the form is constructed. tableName is the table
    /// used by the duplicate checks and by every BatchWriter statement here. codeKey keys the
    /// CodeTracker and the print dialog.
    /// </summary>
    private string tableName = StringResolver.sen(-1292812952);
    private string codeKey = StringResolver.sen(-1292789354);
    /// <summary>
    /// Taken from the stored rows on load and reset by ResetForm, then written into every saved
    /// row. One resolved value, -1292826708, locks the form: no save, no row deletion, and the
    /// prompt on close is skipped.
    /// </summary>
    private string status = String.Empty;
    /// <summary>
    /// The number the entry is stored under. In Edit mode it keeps the old number, so SaveEntry can
    /// tell a rename apart from an unchanged number by comparing it with the typed text.
    /// </summary>
    private string currentId = String.Empty;
    /// <summary>
    /// Default remarks read from configuration in ResetForm. SetRemarkDefault writes them into
    /// special lines.
    /// </summary>
    private string debitRemark = String.Empty;
    private string creditRemark = String.Empty;
    /// <summary>
    /// Filled by the permission checks through their out parameter, and passed into each
    /// AuditLog.Write call.
    /// </summary>
    public string PermissionMessage = String.Empty;

    private IContainer components;
    private PanelControl buttonPanel;
    private Panel closePanel;
    private SimpleButton btnDelete;
    private SimpleButton btnClose;
    private SimpleButton btnSave;
    private GridView gridView1;
    private GridView gridView2;
    private TextEdit txtClock;
    private TextEdit txtVersion;
    private SimpleButton btnPrint;
    private SimpleButton btnNew;
    private SimpleButton btnDeleteRow;
    private System.Windows.Forms.Timer clockTimer;
    private Panel bottomPanel;
    private Panel totalsPanel;
    private Panel headerPanel;
    private Panel infoPanel;
    private LabelControl lblVersion;
    private LabelControl lblClock;
    private LabelControl lblDate;
    private LabelControl lblNumber;
    private TextEdit txtNumber;
    private DateEdit dateEntry;
    private ComboBoxEdit cboType;
    private LabelControl lblType;
    private TextEdit txtDescription;
    private LabelControl lblDescription;
    private TextEdit txtTotalCredit;
    private TextEdit txtTotalDebit;
    private GridControl gridDetail;
    private GridView gridViewDetail;
    private GridColumn colId;
    private GridColumn colState;
    private GridColumn colNo;
    private GridColumn colCode;
    private GridColumn colName;
    private GridColumn colDebit;
    private RepositoryItemTextEdit repoDebit;
    private GridColumn colCredit;
    private RepositoryItemTextEdit repoCredit;
    private GridColumn colRate;
    private GridColumn colCurrency;
    private RepositoryItemTextEdit repoRate;
    private GridColumn colAmount;
    private CheckEdit chkShowCurrency;
    private TextEdit txtUser;
    private LabelControl lblUser;
    private GridColumn colMemo;
    private RepositoryItemSearchLookUpEdit repoCodeLookup;
    private GridView repoCodeLookupView;
    private GridColumn colSpecial;
    private GridColumn colRemark;
    private GridView gridView3;
    private RepositoryItemSearchLookUpEdit repoRemarkLookup;
    private GridView repoRemarkLookupView;

    /// <summary>
    /// Both constructors run the same setup and differ only in editMode and currentId. SetToolbar
    /// runs here, before Load, so the title and buttons already match the mode when the form first
    /// shows.
    /// </summary>
    public VoucherEntryForm2()
        : base()
    {
        InitializeComponent();

        editMode = DataHelper.EditMode.New;

        dataAccess = new DataAccess(AppContext.svo);
        comboBinder = new ComboBinder(AppContext.svo);
        defaultOptions = new DefaultOptions();
        configReader = new ConfigReader2();
        accessChecker = new AccessChecker();
        currentId = String.Empty;

        SetToolbar();

        priceCalculator = new PriceCalculator(AppContext.svo);
    }

    /// <summary>
    /// Opens a stored entry. The id is kept in currentId and read from the database only when the
    /// Load handler calls LoadEntry.
    /// </summary>
    public VoucherEntryForm2(string id)
        : base()
    {
        InitializeComponent();

        editMode = DataHelper.EditMode.Edit;

        dataAccess = new DataAccess(AppContext.svo);
        comboBinder = new ComboBinder(AppContext.svo);
        defaultOptions = new DefaultOptions();
        configReader = new ConfigReader2();
        accessChecker = new AccessChecker();
        currentId = id;

        SetToolbar();

        priceCalculator = new PriceCalculator(AppContext.svo);
    }

    private void VoucherEntryForm2_Load(object sender, EventArgs e)
    {
        // Created before the mode branch, so GenerateNumber in a later save and ReleaseNumber in a
        // later delete both find it.
        codeTracker = new CodeTracker(codeKey);

        if (editMode == DataHelper.EditMode.New)
        {
            NewEntry();
        }
        else if (editMode == DataHelper.EditMode.Edit)
        {
            LoadEntry(currentId);
        }

        // Hiding the check box does not change its Checked value. LoadEntry, which has already run
        // above, checks it when any line has a rate other than 1, so the currency columns can
        // still be shown.
        if (!AppSettings.MultiCurrency)
        {
            chkShowCurrency.Visible = false;
        }
        // The description editor is hidden on every load. Its EditValueChanged handler and the
        // read-only switches still act on it.
        txtDescription.Visible = false;
        lblDescription.Visible = false;

        //The Form Level
        DataHelper.StyleControl(buttonPanel);

        //The ToolBar Buttons
        DataHelper.StyleControl(btnNew);
        DataHelper.StyleControl(btnSave);
        DataHelper.StyleControl(btnDelete);
        DataHelper.StyleControl(btnPrint);
        DataHelper.StyleControl(btnClose);

        //The Grid
        DataHelper.ApplyGridStyle(gridViewDetail);

        //The Grid Fields
        DataHelper.ApplyColumnStyle(colNo);
        DataHelper.ApplyColumnStyle(colCode);
        DataHelper.ApplyColumnStyle(colName);
        DataHelper.ApplyColumnStyle(colMemo);
        DataHelper.ApplyColumnStyle(colDebit);
        DataHelper.ApplyColumnStyle(colCredit);
        DataHelper.ApplyColumnStyle(colCurrency);
        DataHelper.ApplyColumnStyle(colRate);
        DataHelper.ApplyColumnStyle(colRemark);
    }

    #region INISIALISASI VAR DAN CTRL
    /// <summary>
    /// Method ini digunakan untuk melakukan inisialisasi STRUCTURE TABLE yang diperlukan untuk menampung data detil :)
    /// </summary>
    private void InitDetailTable()
    {
        // Builds 13 columns. The first seven have no type, so DataTable stores them as strings,
        // and that includes the sequence column. Then come four decimal columns, one bool column
        // and one more string column. The column names match the FieldName values of the grid
        // columns, which is how binding places each value.
        detailTable = null;
        detailTable = new DataTable(StringResolver.sen(-1292789348));

        detailTable.Columns.Add(StringResolver.sen(-1292813052));
        detailTable.Columns.Add(StringResolver.sen(-1292789343));
        detailTable.Columns.Add(StringResolver.sen(-1292803230));
        detailTable.Columns.Add(StringResolver.sen(-1292812401));
        detailTable.Columns.Add(StringResolver.sen(-1292813240));
        detailTable.Columns.Add(StringResolver.sen(-1292813625));
        detailTable.Columns.Add(StringResolver.sen(-1292812728));
        detailTable.Columns.Add(StringResolver.sen(-1292813612), typeof(decimal));
        detailTable.Columns.Add(StringResolver.sen(-1292813608), typeof(decimal));
        detailTable.Columns.Add(StringResolver.sen(-1292813570), typeof(decimal));
        detailTable.Columns.Add(StringResolver.sen(-1292813691), typeof(decimal));
        detailTable.Columns.Add(StringResolver.sen(-1292789326), typeof(bool));
        detailTable.Columns.Add(StringResolver.sen(-1292789436));

        // Starts the sequence over for a fresh table. LoadEntry then raises it to the highest
        // stored value.
        lastSequence = 0;
    }

    /// <summary>
    /// Method ini digunakan untuk meinisialisasi TOOLBAR :D
    /// </summary>
    private void SetToolbar()
    {
        // Sets the buttons, title, delete caption and editability from editMode. In New mode the
        // delete button carries the refresh image and the caption also used in Deleted mode; in
        // Edit and Saved it carries the delete image.
        switch (editMode)
        {
            case DataHelper.EditMode.New:

                btnNew.Enabled = false;
                btnPrint.Enabled = false;
                btnDelete.Enabled = true;
                btnSave.Enabled = true;
                btnDelete.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292789422), StringResolver.sen(-1292814171), string.Empty);
                btnDelete.Text = StringResolver.sen(-1292816689);

                SetReadOnly(false);
                break;

            case DataHelper.EditMode.Edit:

                btnNew.Enabled = true;
                btnPrint.Enabled = true;
                btnDelete.Enabled = true;
                btnSave.Enabled = true;
                btnDelete.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292789407), StringResolver.sen(-1292814171), currentId);
                btnDelete.Text = StringResolver.sen(-1292824910);

                SetReadOnly(false);
                break;

            // Saved differs from Edit only in that Save is disabled. MarkEdited flips the mode
            // back to Edit on the next change, which enables Save again.
            case DataHelper.EditMode.Saved:

                btnNew.Enabled = true;
                btnPrint.Enabled = true;
                btnDelete.Enabled = true;
                btnSave.Enabled = false;
                btnDelete.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292789407), StringResolver.sen(-1292814171), currentId);
                btnDelete.Text = StringResolver.sen(-1292824910);

                SetReadOnly(false);
                break;

            // Clears the form and then locks the number, date, description and grid with
            // SetReadOnly(true), so only New remains usable.
            case DataHelper.EditMode.Deleted:

                btnNew.Enabled = true;
                btnPrint.Enabled = false;
                btnDelete.Enabled = false;
                btnSave.Enabled = false;
                btnDelete.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292789422), StringResolver.sen(-1292814171), string.Empty);

                ResetForm();

                btnDelete.Text = StringResolver.sen(-1292816689);

                SetReadOnly(true);
                DataHelper.SetStatus(Messages.uzj);
                break;
        }
    }

    /// <summary>
    /// Returns the header, the totals and the grid to empty values and reloads the lookup sources
    /// and remark defaults. The grid is unbound first, so the old table is never shown while
    /// InitDetailTable replaces it.
    /// </summary>
    private void ResetForm()
    {
        txtUser.EditValue = AppSettings.BranchCode;
        txtNumber.Text = string.Empty;
        dateEntry.EditValue = DateTime.Now;
        txtDescription.Text = string.Empty;

        //reset grid control
        gridDetail.DataSource = null;

        // The version and the user or branch box are refilled here, while LoadEntry later
        // overwrites the user from the stored rows.
        txtVersion.EditValue = AccessChecker.aol;

        //reset textbox to 0
        txtTotalDebit.EditValue = 0m;
        txtTotalCredit.EditValue = 0m;

        // The same resolved value that LoadEntry compares status with when it decides whether to
        // keep each line's special flag.
        status = StringResolver.sen(-1292826740);

        DataHelper.SetStatus(Messages.uzh);

        // The code lookup is bound by defaultOptions.aeyl and the remark lookup by
        // comboBinder.BindReferences. The grid Enter handler and the focused-column handler repeat
        // aeyl.
        repoCodeLookup.ShowClearButton = false;
        defaultOptions.aeyl(repoCodeLookup);
        comboBinder.BindReferences(repoRemarkLookup);

        // The reader is recreated, so the default remarks are read again from configuration on
        // every reset.
        configReader = new ConfigReader2();
        debitRemark = configReader.tgj(StringResolver.sen(-1292789379));
        creditRemark = configReader.tgj(StringResolver.sen(-1292789493));

        // The new table replaces the one unbound above and is bound again after the formatting
        // calls below.
        InitDetailTable();

        DataHelper.FormatAmountItem(repoDebit);
        DataHelper.FormatAmountItem(repoCredit);
        DataHelper.FormatRateItem(repoRate);
        DataHelper.FormatAmountColumn(colDebit);
        DataHelper.FormatAmountColumn(colCredit);
        DataHelper.FormatAmountColumn(colAmount);
        DataHelper.FormatRateColumn(colRate);
        DataHelper.FormatAmountEdit(txtTotalDebit, true);
        DataHelper.FormatAmountEdit(txtTotalCredit, true);
        DataHelper.StyleControl(dateEntry);

        // Bind Data to Control
        gridDetail.DataSource = detailTable;

        // The type list is rebuilt with two resolved items, and the first one is selected.
        cboType.Properties.Items.Clear();
        cboType.Properties.Items.Add(StringResolver.sen(-1292814171));
        cboType.Properties.Items.Add(StringResolver.sen(-1292789466));
        cboType.EditValue = StringResolver.sen(-1292814171);

        chkShowCurrency.Checked = false;
        // Called directly because CheckedChanged does not fire when the box is already unchecked.
        // The currency, rate and amount columns must still be hidden.
        ShowPrice();

        // Cleared last, after every reset step has run.
        gridChanged = false;
    }

    /// <summary>
    /// Method ini digunakan untuk menset tombol sesuai dengan hak akses user dan flag posting
    /// </summary>
    /// <param name="flag"></param>
    private void SetReadOnly(bool flag)
    {
        // When aop reports the LockNumber level, the number box stays read-only whatever flag is.
        // LockDate does the same for the date below.
        if (accessChecker.aop(StringResolver.sen(-1292789452), AccessChecker.AccessLevel.LockNumber, true))
        {
            txtNumber.Properties.ReadOnly = true;
        }
        else
        {
            txtNumber.Properties.ReadOnly = flag;
        }

        if (accessChecker.aop(StringResolver.sen(-1292789452), AccessChecker.AccessLevel.LockDate, true))
        {
            dateEntry.Properties.ReadOnly = true;
        }
        else
        {
            dateEntry.Properties.ReadOnly = flag;
        }

        txtDescription.Properties.ReadOnly = flag;
        // The grid and the row-delete button follow flag inversely, so true locks all line
        // editing.
        gridDetail.Enabled = !flag;
        btnDeleteRow.Enabled = !flag;
    }
    #endregion

    #region METHOD-METHOD DAN FUNGSINYA SENDIRI PRIVATE
    /// <summary>
    /// Only Saved moves back to Edit; New and Edit are left alone. CalculateTotals calls this, so
    /// any totals recompute after a save makes Save available again.
    /// </summary>
    private void MarkEdited()
    {
        if (editMode == DataHelper.EditMode.Saved)
        {
            editMode = DataHelper.EditMode.Edit;
            SetToolbar();
        }
    }

    private void RefreshListForms()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            // Each open form whose Name equals the resolved name is cast to RefreshableForm3 and
            // sent syz, so a form with that name must be of that type.
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.sen(-1292794170)))
            {
                ((RefreshableForm3)(object)form).syz();
            }
        }
    }

    /// <summary>
    /// Takes the next value from codeTracker and makes it both the shown number and currentId.
    /// </summary>
    private void GenerateNumber()
    {
        txtNumber.Text = codeTracker.ReadValue();
        currentId = txtNumber.Text;
    }

    private void NewEntry()
    {
        ResetForm();
        // SaveEntry later upper-cases the number text and compares it with its own resolved value
        // to decide whether to draw a real number from codeTracker.
        txtNumber.Text = StringResolver.sen(-1292802568);
        currentId = txtNumber.Text;
    }

    /// <summary>
    /// Sums debit and credit over every row of the bound table and rounds only the sums. For
    /// example, with 2 decimal places, lines of 10.004 and 5.003 give 15.007, shown as 15.01.
    /// </summary>
    private void CalculateTotals()
    {
        DataTable table = (DataTable)gridDetail.DataSource;
        decimal totalDebit = 0;
        decimal totalCredit = 0;
        // With no bound table the totals keep their old values and MarkEdited is not called.
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            totalDebit += DataHelper.ToDecimal(row[StringResolver.sen(-1292813612)]);
            totalCredit += DataHelper.ToDecimal(row[StringResolver.sen(-1292813608)]);
        }
        txtTotalDebit.EditValue = Math.Round(totalDebit, AppSettings.DecimalPlaces);
        txtTotalCredit.EditValue = Math.Round(totalCredit, AppSettings.DecimalPlaces);
        // Any recompute counts as an edit, so a Saved entry returns to Edit mode here.
        MarkEdited();
    }

    /// <summary>
    /// Queues the columns of one stored row: the line's own values plus header values (number,
    /// status, date, type, user) that are repeated on every row.
    /// </summary>
    private void AddDetailValues(BatchWriter writer, DataRow row, string rowId, string number)
    {
        decimal debit = Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292813612)]), AppSettings.DecimalPlaces);
        decimal credit = Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292813608)]), AppSettings.DecimalPlaces);
        // The debit side is chosen only when debit exceeds credit after rounding. Debit 0 and
        // credit 50 selects the second value, and so do debit 0 and credit 0.
        string side = debit > credit ? StringResolver.sen(-1292826764) : StringResolver.sen(-1292826844);
        string remark = DataHelper.ToText(row[StringResolver.sen(-1292789436)]);

        writer.AddValue(StringResolver.sen(-1292813052), rowId);
        writer.AddValue(StringResolver.sen(-1292825434), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
        writer.AddValue(StringResolver.sen(-1292813033), number);
        writer.AddValue(StringResolver.sen(-1292813019), status);
        writer.AddValue(StringResolver.sen(-1292813003), dateEntry.EditValue);
        writer.AddValue(StringResolver.sen(-1292825454), cboType.Text);
        writer.AddValue(StringResolver.sen(-1292813625), DataHelper.ToText(row[StringResolver.sen(-1292813625)]));
        writer.AddValue(StringResolver.sen(-1292812401), DataHelper.ToText(row[StringResolver.sen(-1292812401)]));
        writer.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(row[StringResolver.sen(-1292812728)]));
        writer.AddValue(StringResolver.sen(-1292813612), debit);
        writer.AddValue(StringResolver.sen(-1292813608), credit);
        writer.AddValue(StringResolver.sen(-1292813587), side);
        writer.AddValue(StringResolver.sen(-1292813570), DataHelper.ToDecimal(row[StringResolver.sen(-1292813570)]));
        writer.AddValue(StringResolver.sen(-1292813691), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]));
        writer.AddValue(StringResolver.sen(-1292812757), DataHelper.ToBool(row[StringResolver.sen(-1292789326)]));
        // An empty remark is stored as null rather than as an empty string.
        if (!remark.Equals(string.Empty))
        {
            writer.AddValue(StringResolver.sen(-1292813649), remark);
        }
        else
        {
            writer.AddValue(StringResolver.sen(-1292813649), null);
        }
        writer.AddValue(StringResolver.sen(-1292813674), txtUser.EditValue);
        writer.AddValue(StringResolver.sen(-1292813669), DefaultOptions.aeyj);
    }

    private void ShowSaveError(string message)
    {
        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Validates the header and lines, then writes them in one BatchWriter commit. New entries
    /// insert every line; stored entries get a delete, update or insert per line, depending on the
    /// line's state and the stored rows. Every failure path shows a message and returns with
    /// editMode unchanged, except for the -2 result below.
    /// </summary>
    private void SaveEntry()
    {
        // Only Edit mode checks the Edit permission; New mode saves without this check. A denied
        // check returns silently here.
        if (editMode == DataHelper.EditMode.Edit && !accessChecker.aop(StringResolver.sen(-1292789452), AccessChecker.AccessLevel.Edit, true, out PermissionMessage))
        {
            return;
        }

        // A false result from uwq stops the save before any validation message.
        AccessChecker2 periodChecker = new AccessChecker2(AppContext.svo, true);
        if (!periodChecker.uwq())
        {
            return;
        }

        string number = txtNumber.Text.Trim();
        string errorText = string.Empty;
        string message;

        if (number.Equals(string.Empty))
        {
            ShowSaveError(StringResolver.sen(-1292802673));
            txtNumber.Focus();
            // Puts the trimmed, empty value back into the editor.
            txtNumber.EditValue = number;
            return;
        }
        if (dateEntry.EditValue == null)
        {
            ShowSaveError(StringResolver.sen(-1292802648));
            dateEntry.Focus();
            return;
        }
        // The lines come from the bound table, so rows still open in the grid's new-item row are
        // not counted until they are committed.
        DataTable rows = (DataTable)gridDetail.DataSource;
        if (rows == null || rows.Rows.Count == 0)
        {
            ShowSaveError(StringResolver.sen(-1292794158));
            return;
        }

        // The totals are read from the text boxes, which CalculateTotals has already rounded.
        // Debits of 100 against credits of 60 and 40 pass; 100 against 99.99 fails.
        decimal totalDebit = Convert.ToDecimal(txtTotalDebit.EditValue);
        decimal totalCredit = Convert.ToDecimal(txtTotalCredit.EditValue);
        if (totalDebit != totalCredit)
        {
            ShowSaveError(StringResolver.sen(-1292794116));
            return;
        }
        // Checked after the equality test, so a set of all-zero lines passes the balance check and
        // is stopped here.
        if (totalDebit == 0 && totalCredit == 0)
        {
            ShowSaveError(StringResolver.sen(-1292794185));
            return;
        }

        // The start time goes to FinishSave, where comboBinder.GetPeriodNotice turns it into the
        // extra message text.
        DateTime startTime = DateTime.Now;
        int processed = 0;
        int result;
        BatchWriter writer;
        DataHelper.SetProgress(20);

        if (editMode == DataHelper.EditMode.New)
        {
            // GenerateNumber also sets currentId, and number is read again from the editor
            // afterwards.
            if (txtNumber.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                GenerateNumber();
                number = txtNumber.Text.Trim();
            }
            // Count returning 1 means the number is already stored; the save stops before anything
            // is queued.
            if (dataAccess.Count(tableName, StringResolver.sen(-1292813033), number) == 1)
            {
                ShowSaveError(string.Format(StringResolver.sen(-1292803575), number));
                txtNumber.Focus();
                return;
            }

            writer = new BatchWriter();
            foreach (DataRow row in rows.Rows)
            {
                writer.Begin(BatchWriter.BatchOperation.Insert, tableName);
                // Each line becomes its own Insert, with its stored id made of the number followed
                // by the grid id. Progress runs from 20 toward 80 as the lines are queued.
                AddDetailValues(writer, row, number + DataHelper.ToText(row[StringResolver.sen(-1292813052)]), number);
                writer.EndStatement();
                processed++;
                DataHelper.UpdateProgress(rows.Rows.Count, processed, 20, 80);
            }
            // Zero means the commit succeeded. The audit entry is written before FinishSave
            // reloads the form.
            result = writer.Commit(out errorText);
            writer = null;

            if (result == 0)
            {
                AuditLog.Write(AuditLog.AuditSource2.Transaction, DefaultOptions.aeyj, StringResolver.sen(-1292794258), number, number, number, AuditLog.AuditSource.Insert, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, PermissionMessage);
                FinishSave(number, startTime);
                return;
            }
            // A -2 result moves the form to Edit mode before the error is shown, so the next save
            // takes the Edit branch.
            if (result == -2)
            {
                editMode = DataHelper.EditMode.Edit;
            }
            ShowSaveError(string.Format(StringResolver.sen(-1292803278), number, errorText));
            return;
        }

        // Saved and Deleted modes have nothing to write.
        if (editMode != DataHelper.EditMode.Edit)
        {
            return;
        }

        DataHelper.SetProgress(20);
        // In Edit mode the number text may not match the value that triggers number generation.
        if (txtNumber.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
        {
            ShowSaveError(string.Format(StringResolver.sen(-1292803850), number));
            txtNumber.Focus();
            return;
        }
        // The duplicate check runs only when the number was changed from the stored one.
        if (!number.Equals(currentId) && dataAccess.Count(tableName, StringResolver.sen(-1292813033), number) == 1)
        {
            ShowSaveError(string.Format(StringResolver.sen(-1292803575), number));
            txtNumber.Focus();
            return;
        }

        writer = new BatchWriter();
        // Reads the rows stored under the old number, currentId, not under the typed one.
        dataAccess.SetQuery(StringResolver.sen(-1292794246) + tableName + StringResolver.sen(-1292794338));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), currentId);
        DataTable savedRows = null;
        // A non-zero return means the stored rows could not be read. The save stops with the
        // failure message before any delete is queued.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref savedRows, true) > 0)
        {
            ShowSaveError(string.Format(StringResolver.sen(-1292803278), number, string.Empty));
            return;
        }

        //Delete satu persatu ketika isi detail berubah, lalu insert satu persatu
        processed = 0;
        // A stored row whose id is no longer in the grid gets a Delete by id. Rows removed with
        // btnDeleteRow end up here.
        if (savedRows != null)
        {
            foreach (DataRow savedRow in savedRows.Rows)
            {
                string savedId = DataHelper.ToText(savedRow[StringResolver.sen(-1292813052)]);
                if (DataHelper.FindRowIndex(rows, StringResolver.sen(-1292813052), savedId) == -1)
                {
                    writer.Begin(BatchWriter.BatchOperation.Delete, tableName);
                    writer.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), savedId, string.Empty);
                    writer.EndStatement();
                    processed++;
                    DataHelper.UpdateProgress(rows.Rows.Count, processed, 20, 20);
                }
            }

            processed = 0;
            // On a rename, the stored rows still under the old number move to the new one.
            if (!number.Equals(currentId))
            {
                writer.Begin(BatchWriter.BatchOperation.Update, tableName);
                writer.AddValue(StringResolver.sen(-1292813033), number);
                writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentId, string.Empty);
                writer.EndStatement();
            }
            // Rows in the changed state are updated in place under their existing id. Rows in the
            // new state are inserted with the number added in front of their id. Rows still in the
            // loaded state queue nothing but still advance the progress.
            foreach (DataRow row in rows.Rows)
            {
                string rowId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                string rowState = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);

                if (rowState.Equals(StringResolver.sen(-1292793913)))
                {
                    writer.Begin(BatchWriter.BatchOperation.Update, tableName);
                    AddDetailValues(writer, row, rowId, number);
                    writer.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowId, string.Empty);
                    writer.EndStatement();
                }
                else if (rowState.Equals(StringResolver.sen(-1292793909)))
                {
                    // New rows get the same id shape as in the New branch.
                    writer.Begin(BatchWriter.BatchOperation.Insert, tableName);
                    AddDetailValues(writer, row, number + rowId, number);
                    writer.EndStatement();
                }
                processed++;
                DataHelper.UpdateProgress(rows.Rows.Count, processed, 20, 80);
            }
            savedRows = null;
        }

        // The deletes, the rename and the per-line statements all go out in this one commit.
        result = writer.Commit(out errorText);
        writer = null;
        if (result == 0)
        {
            AuditLog.Write(AuditLog.AuditSource2.Transaction, string.Empty, StringResolver.sen(-1292793889), number, number, string.Empty, AuditLog.AuditSource.Update, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, PermissionMessage);
            FinishSave(number, startTime);
            DataHelper.SetProgress(100);
            return;
        }
        // On failure the mode stays Edit and the grid keeps its row states, so the user can
        // correct the lines and save again.
        message = string.Format(StringResolver.sen(-1292803278), number, errorText);
        ShowSaveError(message);
    }

    /// <summary>
    /// Runs after a successful commit. It reloads the entry from the database, reports success and
    /// moves the form to Saved.
    /// </summary>
    private void FinishSave(string number, DateTime startTime)
    {
        currentId = number;
        // LoadEntry rebuilds the grid from the stored rows, so the row ids and states match what
        // was written.
        LoadEntry(number);
        string message = string.Format(StringResolver.sen(-1292803327), number);
        string elapsed = comboBinder.GetPeriodNotice(startTime);
        if (elapsed != string.Empty)
        {
            message += elapsed;
        }
        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        // Saved is set only after the reload. The reload's own editor events call MarkEdited,
        // which has no effect unless the mode is Saved, so setting it earlier would flip the form
        // straight back to Edit.
        editMode = DataHelper.EditMode.Saved;
        SetToolbar();
        RefreshListForms();
        DataHelper.SetStatus(Messages.uzk);
    }

    /// <summary>
    /// Resets the form, then fills the grid from the stored rows of id and copies the header values
    /// from those rows. Because the header fields are repeated on every row, the last row read
    /// supplies the number, type, date, user and status.
    /// </summary>
    private void LoadEntry(string id)
    {
        string number = string.Empty;
        string type = string.Empty;
        object entryDate = DateTime.Now;
        int foreignRows = 0;

        ResetForm();
        dataAccess.SetQuery(StringResolver.sen(-1292793875));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), id);
        DataTable dt = null;
        // If the read fails, the form stays in the empty state ResetForm left.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true) > 0) return;

        // Rebuilds the table that ResetForm already created, which also resets lastSequence before
        // the loop raises it.
        InitDetailTable();
        if (dt != null)
        {
            foreach (DataRow source in dt.Rows)
            {
                DataRow row = detailTable.NewRow();
                decimal rate = DataHelper.ToDecimal(source[StringResolver.sen(-1292813570)]);
                // The numeric part that DataHelper.ExtractNumber takes from the stored id becomes
                // the line's sequence, and it feeds lastSequence below.
                int sequence = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(source[StringResolver.sen(-1292813052)])));
                // Status is overwritten on each row, so it ends with the last row's value.
                status = DataHelper.ToText(source[StringResolver.sen(-1292813019)]);

                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(source[StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292812401)] = DataHelper.ToText(source[StringResolver.sen(-1292812401)]);
                row[StringResolver.sen(-1292813240)] = DataHelper.ToText(source[StringResolver.sen(-1292813240)]);
                row[StringResolver.sen(-1292812728)] = DataHelper.ToText(source[StringResolver.sen(-1292812728)]);
                row[StringResolver.sen(-1292813612)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292813612)]);
                row[StringResolver.sen(-1292813608)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292813608)]);
                row[StringResolver.sen(-1292813570)] = rate;
                row[StringResolver.sen(-1292813691)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292813691)]);
                row[StringResolver.sen(-1292813625)] = DataHelper.ToText(source[StringResolver.sen(-1292813625)]);
                // The special flag is kept only when status equals the value ResetForm assigns;
                // otherwise every line loads with the flag off.
                if (status == StringResolver.sen(-1292826740))
                {
                    row[StringResolver.sen(-1292789326)] = DataHelper.ToBool(source[StringResolver.sen(-1292812757)]);
                }
                else
                {
                    row[StringResolver.sen(-1292789326)] = false;
                }
                row[StringResolver.sen(-1292789436)] = DataHelper.ToText(source[StringResolver.sen(-1292813649)]);

                detailTable.Rows.Add(row);

                number = DataHelper.ToText(source[StringResolver.sen(-1292817311)]);
                type = DataHelper.ToText(source[StringResolver.sen(-1292825454)]);
                entryDate = DataHelper.ToDbValue(source[StringResolver.sen(-1292813003)]);

                txtUser.EditValue = DataHelper.ToText(source[StringResolver.sen(-1292813674)]);

                // Keeps the highest sequence, so ids built for new rows continue after the stored
                // ones.
                if (sequence > lastSequence)
                {
                    lastSequence = sequence;
                }
                // A rate other than 1 counts as a foreign-currency line; one such line is enough
                // to check the currency box.
                if (rate != 1)
                {
                    foreignRows++;
                }
            }
        }

        // Setting Checked raises CheckedChanged, which already calls ShowPrice; the explicit call
        // covers the case where the value did not change.
        chkShowCurrency.Checked = foreignRows > 0;
        ShowPrice();

        // The remark column is hidden for the locking status value.
        colRemark.Visible = status != StringResolver.sen(-1292826708);

        gridDetail.DataSource = detailTable;
        // These assignments raise the editors' EditValueChanged handlers. Those call
        // MarkRowsChanged on the rows just added, so loaded lines end up in the changed state.
        txtNumber.EditValue = number;
        txtDescription.EditValue = string.Empty;
        cboType.EditValue = type;
        dateEntry.EditValue = Convert.ToDateTime(entryDate);
        // Recomputes the totals from the loaded lines, which the save checks rely on.
        CalculateTotals();

        // The locking status disables every toolbar action except print and close, stops edits to
        // code, debit, credit and memo, and makes the header read-only.
        if (status.Equals(StringResolver.sen(-1292826708)))
        {
            btnSave.Enabled = false;
            btnDeleteRow.Enabled = false;
            btnDelete.Enabled = false;
            btnNew.Enabled = false;

            colCode.OptionsColumn.AllowEdit = false;
            colDebit.OptionsColumn.AllowEdit = false;
            colCredit.OptionsColumn.AllowEdit = false;
            colMemo.OptionsColumn.AllowEdit = false;

            txtNumber.Properties.ReadOnly = true;
            dateEntry.Properties.ReadOnly = true;
            txtDescription.Properties.ReadOnly = true;
            cboType.Properties.ReadOnly = true;
        }
        else
        {
            // The number and date keep whatever SetReadOnly set for them.
            txtDescription.Properties.ReadOnly = false;
            cboType.Properties.ReadOnly = false;
        }

        dt = null;
    }

    /// <summary>
    /// Each stored row repeats the header fields. A header change therefore moves every row not in
    /// the new state to the changed state, so the next save rewrites each of them.
    /// </summary>
    private void MarkRowsChanged()
    {
        // Editors change during ResetForm before the first table exists, so this handler can run
        // while detailTable is still null.
        if (detailTable == null) return;

        foreach (DataRow row in detailTable.Rows)
        {
            if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
            }
        }
        MarkEdited();
    }

    /// <summary>
    /// New entries are only abandoned, and their number is released. Stored entries (Edit or Saved)
    /// have all their rows deleted by number after a permission check. Deleted mode matches neither
    /// branch and does nothing.
    /// </summary>
    private void DeleteEntry(bool showConfirmation)
    {
        // Only stored entries need the Delete permission.
        bool stored = editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved;
        if (stored && !accessChecker.aop(StringResolver.sen(-1292789452), AccessChecker.AccessLevel.Delete, true, out PermissionMessage))
        {
            return;
        }

        string message = string.Empty;
        // Stored entries are deleted under currentId, so an unsaved rename in the number box has
        // no effect here.
        string number = stored ? currentId : txtNumber.Text.Trim();

        DataHelper.SetProgress(0);
        if (showConfirmation)
        {
            // The confirmation text differs for an unsaved entry and a stored one. The close
            // handler passes false and skips this prompt.
            if (editMode == DataHelper.EditMode.New)
            {
                message = string.Format(StringResolver.sen(-1292800380), number);
            }
            else if (stored)
            {
                message = string.Format(StringResolver.sen(-1292800321), number);
            }
            if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }

        // Nothing is written to the database for an unsaved entry.
        if (editMode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            ReleaseNumber(number);
            return;
        }

        if (stored)
        {
            DataHelper.SetProgress(30);
            BatchWriter writer = new BatchWriter();
            string errorText = string.Empty;
            writer.Begin(BatchWriter.BatchOperation.Delete, tableName);
            // One statement removes every row under the number.
            writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), number, string.Empty);
            writer.EndStatement();
            DataHelper.SetProgress(60);
            // On success, list forms are refreshed and the mode moves to Deleted through
            // ReleaseNumber. On failure, the mode stays as it was.
            if (writer.Commit(out errorText) == 0)
            {
                AuditLog.Write(AuditLog.AuditSource2.Transaction, DefaultOptions.aeyj, StringResolver.sen(-1292794808), string.Empty, number, string.Empty, AuditLog.AuditSource.Delete, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, PermissionMessage);
                RefreshListForms();
                ReleaseNumber(number);
                return;
            }
            message = StringResolver.sen(-1292800505) + errorText;
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private void ReleaseNumber(string number)
    {
        // The check reads the editor text, not the number argument. While the text still matches
        // the generation trigger, nothing is written back to codeTracker.
        if (txtNumber.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
        {
            codeTracker.WriteValue(number);
        }
        // Deleted mode makes SetToolbar clear and lock the form.
        editMode = DataHelper.EditMode.Deleted;
        SetToolbar();
        DataHelper.SetProgress(100);
    }
    #endregion

    #region EVENT EVENTAN DARI FORM INI
    /// <summary>
    /// Wraps the save in DataHelper's wait indicator.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        SaveEntry();
        DataHelper.EndWait();
    }

    /// <summary>
    /// Starts a new entry, but only after the Add permission check and only from Saved or Deleted
    /// mode.
    /// </summary>
    private void btnNew_Click(object sender, EventArgs e)
    {
        if (!accessChecker.aop(StringResolver.sen(-1292789452), AccessChecker.AccessLevel.Add, true, out PermissionMessage))
        {
            return;
        }

        // Unsaved work in New or Edit mode blocks a new entry; the message shows the current
        // number.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), txtNumber.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // ResetForm runs here and again inside NewEntry. editMode is set before SetToolbar so the
        // buttons and title show New mode.
        ResetForm();
        editMode = DataHelper.EditMode.New;
        SetToolbar();
        NewEntry();
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        DeleteEntry(true);
        DataHelper.EndWait();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Deletes the first selected grid row after a confirmation, then renumbers and re-totals. The
    /// Delete key reaches it through gridDetail_KeyDown.
    /// </summary>
    private void btnDeleteRow_Click(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string code = string.Empty;
        try
        {
            // With no selection the index throws, and a null code cell throws on ToString. Both
            // are caught, leaving code empty, so the method returns.
            rowHandle = gridViewDetail.GetSelectedRows()[0];
            code = gridViewDetail.GetRowCellValue(rowHandle, StringResolver.sen(-1292812401)).ToString();
        }
        catch (Exception) { }
        if (code.Equals(String.Empty))
        {
            return;
        }
        // Rows of an entry with the locking status cannot be removed.
        if (status.Equals(StringResolver.sen(-1292826708)))
        {
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), code), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            gridViewDetail.DeleteRow(rowHandle);

            // The stored row disappears only at the next save, when the compare against the stored
            // rows queues its Delete.
            DataHelper.RenumberRows((DataTable)gridDetail.DataSource);
            CalculateTotals();
        }
    }

    /// <summary>
    /// The remark column's read-only flag applies to the whole column, so it follows the first
    /// selected row: editable for special lines, read-only otherwise.
    /// </summary>
    private void gridViewDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string code = string.Empty;
        bool special = false;
        try
        {
            rowHandle = gridViewDetail.GetSelectedRows()[0];
            code = gridViewDetail.GetRowCellValue(rowHandle, StringResolver.sen(-1292812401)).ToString();
            special = Convert.ToBoolean(gridViewDetail.GetRowCellValue(rowHandle, StringResolver.sen(-1292789326)));
        }
        catch (Exception)
        { }

        if (code.Equals(String.Empty))
        {
            return;
        }

        if (special)
        {
            colRemark.OptionsColumn.ReadOnly = false;
        }
        else
        {
            colRemark.OptionsColumn.ReadOnly = true;
            // A non-special line's remark is cleared whenever that line is selected.
            gridViewDetail.SetRowCellValue(rowHandle, StringResolver.sen(-1292789436), null);
        }
    }

    /// <summary>
    /// Fills the remark from the configured defaults according to which side holds an amount. The
    /// credit check runs second, so debit 10 with credit 5 ends with the credit remark.
    /// </summary>
    private void SetRemarkDefault(int rowHandle)
    {
        if (Convert.ToDecimal(gridViewDetail.GetRowCellValue(rowHandle, StringResolver.sen(-1292813612))) > 0)
        {
            gridViewDetail.SetRowCellValue(rowHandle, StringResolver.sen(-1292789436), debitRemark);
        }

        if (Convert.ToDecimal(gridViewDetail.GetRowCellValue(rowHandle, StringResolver.sen(-1292813608))) > 0)
        {
            gridViewDetail.SetRowCellValue(rowHandle, StringResolver.sen(-1292789436), creditRemark);
        }
    }

    /// <summary>
    /// Rows in the new state keep that state, so the save still inserts them; any other state
    /// becomes the changed state.
    /// </summary>
    private void MarkRowChanged(int rowHandle, string rowState)
    {
        if (!rowState.Equals(StringResolver.sen(-1292793909)))
        {
            gridViewDetail.SetRowCellValue(rowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
        }
    }

    private void gridViewDetail_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                newRowPending = true;
            }
        }
        else
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// Runs after each committed cell edit and branches on the column. A code change sets up a new
    /// line or updates an existing one; a debit or credit change recomputes the amount; a rate
    /// change recomputes it with the typed rate; a remark change marks the row. The totals are
    /// recomputed at the end in every case.
    /// </summary>
    private void gridViewDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        object value = e.Value;
        string rowState = string.Empty;
        try
        {
            // The state is left empty if it cannot be read.
            rowState = Convert.ToString(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
        }
        catch (Exception) { }

        string fieldName = e.Column.FieldName;
        // The name, currency and special flag come from defaultOptions for the chosen code, and
        // the rate comes from comboBinder for that currency.
        if (fieldName.Equals(StringResolver.sen(-1292812401)))
        {
            string name = defaultOptions.aqeg(value.ToString());
            string currency = defaultOptions.aeyo(value.ToString());
            decimal rate = comboBinder.GetRate(currency);
            bool special = defaultOptions.aqeh(value.ToString());
            // One more than the highest line number in the table becomes the new line's number.
            // For example, a highest number of 3 gives 4.
            int nextNumber = DataHelper.MaxLineNumber(detailTable);
            int sequence = -1;

            try
            {
                sequence = Convert.ToInt32(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception) { }

            // A sequence of zero or less, or an unreadable one that leaves -1, marks a row that
            // has not been set up yet.
            if (sequence <= 0)
            {
                lastSequence++;
                nextNumber++;
                // The id joins a resolved separator, the current tick count and lastSequence, so
                // two rows created within the same tick still differ.
                string rowId = StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + lastSequence.ToString();
                // Only a row with no state becomes new, so a row already marked keeps its state.
                if (rowState.Equals(string.Empty))
                {
                    gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowId);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), nextNumber);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813240), name);
                // Each SetRowCellValue here raises CellValueChanged again for its own column, so
                // these writes pass through the branches below, whose errors are caught.
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813612), 0);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813608), 0);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292812728), currency);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813570), rate);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813691), 0);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789326), special);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), null);
                // The column's editability follows the row just set up.
                colRemark.OptionsColumn.ReadOnly = !special;
            }
            else
            {
                // Changing the code of an existing line keeps its amounts. A special line without
                // a remark gets the default remark for its side.
                if (special)
                {
                    colRemark.OptionsColumn.ReadOnly = false;
                    if (string.IsNullOrEmpty(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436)).ToString()))
                    {
                        SetRemarkDefault(e.RowHandle);
                    }
                }
                else
                {
                    colRemark.OptionsColumn.ReadOnly = true;
                }
                MarkRowChanged(e.RowHandle, rowState);
            }
        }
        else if (fieldName.Equals(StringResolver.sen(-1292813612)) || fieldName.Equals(StringResolver.sen(-1292813608)))
        {
            // Any failure in this block is swallowed; the row then keeps its old amount, but the
            // totals are still recomputed below.
            try
            {
                string code = gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292812401)).ToString();
                string remark = gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436)).ToString();
                bool special = (bool)gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789326));

                string currency = defaultOptions.aeyo(code);
                string query = comboBinder.ebf(currency);
                // The rate is looked up again from the currency, so the value in the row's rate
                // column is not used here.
                decimal rate = comboBinder.GetRate(currency);
                decimal nominal = Convert.ToDecimal(value);
                // When the edited side is cleared, the amount is computed from the other side. For
                // example, setting debit to 0 with credit 40 computes from 40 and empties the
                // local remark.
                if (nominal == 0)
                {
                    if (fieldName.Equals(StringResolver.sen(-1292813612)))
                    {
                        nominal = Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813608)));
                    }

                    if (fieldName.Equals(StringResolver.sen(-1292813608)))
                    {
                        nominal = Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813612)));
                    }
                    remark = String.Empty;
                }

                // The computed amount comes from comboBinder.ebb, given the query text from ebf,
                // the rate and the nominal value.
                decimal amount = comboBinder.ebb(query, rate, nominal);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813691), amount);
                // A special line with a positive amount and no remark gets its side's default
                // remark.
                if (special && remark == String.Empty && nominal > 0)
                {
                    SetRemarkDefault(e.RowHandle);
                }
                MarkRowChanged(e.RowHandle, rowState);
            }
            catch (Exception) { }
        }
        else if (fieldName.Equals(StringResolver.sen(-1292813570)))
        {
            try
            {
                string code = gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292812401)).ToString();
                string currency = defaultOptions.aeyo(code);
                string query = comboBinder.ebf(currency);
                decimal rate = Convert.ToDecimal(value);
                // Debit and credit are added together because a line normally holds only one of
                // them. Debit 0 and credit 40 at a typed rate of 2 calls ebb with 2 and 40.
                decimal total = Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813612))) + Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813608)));
                decimal amount = comboBinder.ebb(query, rate, total);
                gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813691), amount);
                MarkRowChanged(e.RowHandle, rowState);
            }
            catch (Exception) { }
        }
        else if (fieldName.Equals(StringResolver.sen(-1292789436)))
        {
            try
            {
                MarkRowChanged(e.RowHandle, rowState);
            }
            catch (Exception) { }
        }
        // The totals follow every cell change, and gridChanged makes the grid's Leave handler
        // recompute them once more.
        CalculateTotals();
        gridChanged = true;
    }

    /// <summary>
    /// Runs while the code editor value is still changing, before it is committed. The name and
    /// special flag are filled and the remark is cleared straight away, so the row matches the
    /// chosen code before CellValueChanged runs.
    /// </summary>
    private void gridViewDetail_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string strAddedValue = string.Empty;
        string strFocusedFieldName = string.Empty;
        try
        {
            // The focused column decides the branch, and an unreadable one leaves the name empty
            // so nothing happens.
            strFocusedFieldName = gridViewDetail.FocusedColumn.FieldName;
        }
        catch (Exception)
        { }
        if (strFocusedFieldName.Equals(StringResolver.sen(-1292812401)))
        {
            strAddedValue = Convert.ToString(e.Value);
            string tmpStrAdd = defaultOptions.aqeg(strAddedValue);
            bool tmpBolKhs_flag = defaultOptions.aqeh(strAddedValue);
            gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813240), tmpStrAdd);
            gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789326), tmpBolKhs_flag);
            gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), null);
        }
    }

    private void gridViewDetail_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        string code = string.Empty;
        try
        {
            code = Convert.ToString(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292812401)));
        }
        catch (Exception) { }
        if (code.Equals(string.Empty))
        {
            // A row without a code is rejected. InvalidRowException below suppresses the grid's
            // own message, and the resolved keys are sent instead.
            e.Valid = false;
            SendKeys.Send(StringResolver.sen(-1292794871));
        }
        newRowPending = false;
    }

    /// <summary>
    /// Re-totals once a row edit is committed.
    /// </summary>
    private void gridViewDetail_RowUpdated(object sender, RowObjectEventArgs e)
    {
        CalculateTotals();
    }

    /// <summary>
    /// NoAction shows no grid error dialog for the rows rejected in ValidateRow.
    /// </summary>
    private void gridViewDetail_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    private void gridViewDetail_KeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// The timer ticks every 1000 ms from design time on, and formats the time with a resolved
    /// pattern.
    /// </summary>
    private void clockTimer_Tick(object sender, EventArgs e)
    {
        txtClock.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    /// <summary>
    /// A locked entry closes without a prompt. New and Edit modes ask whether to save; Saved and
    /// Deleted close directly.
    /// </summary>
    private void VoucherEntryForm2_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (status.Equals(StringResolver.sen(-1292826708)))
        {
            DataHelper.SetStatus(Messages.uzh);
            return;
        }
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {
            DialogResult result = MessageBox.Show(string.Format(StringResolver.sen(-1292800074), txtNumber.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Choosing save keeps the form open even when the save succeeds, so the user has to
            // close it again.
            if (result == DialogResult.Yes)
            {
                SaveEntry();
                e.Cancel = true;
                return;
            }
            // Cancel keeps the form open with nothing changed.
            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            // Declining to save a new entry abandons it without a second prompt, which releases
            // its number through ReleaseNumber. Declining in Edit mode just closes and drops the
            // changes.
            if (result == DialogResult.No && editMode == DataHelper.EditMode.New)
            {
                DeleteEntry(false);
            }
        }
        // The status text is reset on every path that lets the form close.
        DataHelper.SetStatus(Messages.uzh);
    }

    /// <summary>
    /// The print dialog takes the typed number and codeKey and runs modally.
    /// </summary>
    private void btnPrint_Click(object sender, EventArgs e)
    {
        var dialog = new DetailDialog(txtNumber.Text.Trim(), this.codeKey);
        dialog.SetReportName(StringResolver.sen(-1292800243));
        dialog.ShowDialog();
    }

    /// <summary>
    /// The number and the date both mark the entry edited and move every stored row to the changed
    /// state, since each row stores them.
    /// </summary>
    private void txtNumber_EditValueChanged(object sender, EventArgs e)
    {
        MarkEdited();
        MarkRowsChanged();
    }

    private void dateEntry_EditValueChanged(object sender, EventArgs e)
    {
        MarkEdited();
        MarkRowsChanged();
    }

    /// <summary>
    /// Description and type changes only call MarkRowsChanged, which calls MarkEdited itself, so
    /// the effect is the same.
    /// </summary>
    private void txtDescription_EditValueChanged(object sender, EventArgs e)
    {
        MarkRowsChanged();
    }

    private void cboType_EditValueChanged(object sender, EventArgs e)
    {
        MarkRowsChanged();
    }

    #region NEW GRID
    /// <summary>
    /// The code lookup is set up again each time the code column gains focus.
    /// </summary>
    private void gridViewDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
    {
        if (e.FocusedColumn.FieldName.Equals(StringResolver.sen(-1292812401)))
        {
            defaultOptions.aeyl(repoCodeLookup);
        }
    }

    private void gridViewDetail_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        //hilangkan pop up menu saat klik kanan di datagridview
        e.Allow = false;
    }
    #endregion
    #endregion

    #region SHORTCUT KEYS
    /// <summary>
    /// Handles form-level shortcuts while KeyPreview is on, and grid keys forwarded by
    /// gridDetail_KeyDown. Each action runs only when its button is enabled, so the keys respect
    /// the same mode rules as the toolbar.
    /// </summary>
    private void VoucherEntryForm2_KeyDown(object sender, KeyEventArgs e)
    {
        // Return sends a resolved key sequence and then still runs the switch below.
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }

        switch (e.KeyCode)
        {
            case Keys.F9:
                if (btnNew.Enabled)
                {
                    btnNew_Click(null, null);
                }
                break;
            // Focus moves to the date first. When the key came from the grid, that raises
            // gridDetail_Leave, which recomputes pending totals and restores KeyPreview before the
            // save reads the totals.
            case Keys.F11:
                e.Handled = false;
                dateEntry.Focus();
                if (btnSave.Enabled)
                {
                    btnSave_Click(null, null);
                }
                break;
            case Keys.F12:
                e.Handled = false;
                if (btnDelete.Enabled)
                {
                    btnDelete_Click(null, null);
                }
                break;
            // Ctrl+P prints and Ctrl+End closes; P or End without Ctrl does nothing.
            case Keys.P:
                if (e.Control && btnPrint.Enabled)
                {
                    btnPrint_Click(null, null);
                }
                break;
            case Keys.End:
                if (e.Control)
                {
                    btnClose_Click(null, null);
                }
                break;
            // PageDown moves focus to the grid and PageUp moves it back to the number box.
            case Keys.PageDown:
                gridDetail.Focus();
                break;
            case Keys.PageUp:
                txtNumber.Focus();
                break;
        }
    }

    /// <summary>
    /// KeyPreview is off while the grid has focus, so this handler takes the Delete key for row
    /// deletion and passes every other key to the form's shortcut handler.
    /// </summary>
    private void gridDetail_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            btnDeleteRow_Click(null, null);
            return;
        }
        VoucherEntryForm2_KeyDown(sender, e);
    }
    #endregion

    #region KODE DEFAULT
    /// <summary>
    /// The Enter handlers show a message for each editor in the status bar.
    /// </summary>
    private void txtNumber_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzl);
    }

    private void dateEntry_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzm);
    }

    private void txtDescription_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    private void cboType_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vae);
    }

    private void gridDetail_Enter(object sender, EventArgs e)
    {
        // Turning KeyPreview off stops the form handler, including its Return handling, from
        // seeing keys typed in grid editors. Leave turns it back on.
        this.KeyPreview = false;
        DataHelper.SetStatus(Messages.uzx);
        defaultOptions.aeyl(repoCodeLookup);
    }

    private void gridDetail_Leave(object sender, EventArgs e)
    {
        this.KeyPreview = true;

        // Recomputes the totals only when a cell changed since the grid gained focus.
        if (gridChanged)
        {
            CalculateTotals();
            gridChanged = false;
        }
    }

    /// <summary>
    /// The toolbar buttons clear the status text on focus.
    /// </summary>
    private void btnNew_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnSave_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnDelete_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnPrint_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnClose_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    #endregion

    private void chkShowCurrency_CheckedChanged(object sender, EventArgs e)
    {
        ShowPrice();
    }

    /// <summary>
    /// Shows or hides the currency, rate and amount columns together. When shown, they get visible
    /// positions 5 to 7; hiding them changes only their visibility.
    /// </summary>
    private void ShowPrice()
    {
        if (chkShowCurrency.Checked)
        {
            colCurrency.Visible = true;
            colRate.Visible = true;
            colAmount.Visible = true;
            colCurrency.VisibleIndex = 5;
            colRate.VisibleIndex = 6;
            colAmount.VisibleIndex = 7;
        }
        else
        {
            colCurrency.Visible = false;
            colRate.Visible = false;
            colAmount.Visible = false;
        }
    }

    /// <summary>
    /// Disposes the designer component container, which owns clockTimer, before the base form is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out every control and wires each event handler used above. The form starts
    /// with KeyPreview on; the grid allows multi-select, puts the new-item row at the bottom and
    /// ignores Tab; the totals boxes are read-only numeric editors.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoucherEntryForm2));
        this.btnDeleteRow = new SimpleButton();
        this.txtVersion = new TextEdit();
        this.txtClock = new TextEdit();
        this.buttonPanel = new PanelControl();
        this.btnNew = new SimpleButton();
        this.btnPrint = new SimpleButton();
        this.btnDelete = new SimpleButton();
        this.closePanel = new Panel();
        this.btnClose = new SimpleButton();
        this.btnSave = new SimpleButton();
        this.gridView1 = new GridView();
        this.gridView2 = new GridView();
        this.clockTimer = new System.Windows.Forms.Timer(this.components);
        this.bottomPanel = new Panel();
        this.totalsPanel = new Panel();
        this.txtTotalCredit = new TextEdit();
        this.txtTotalDebit = new TextEdit();
        this.headerPanel = new Panel();
        this.chkShowCurrency = new CheckEdit();
        this.cboType = new ComboBoxEdit();
        this.lblType = new LabelControl();
        this.txtDescription = new TextEdit();
        this.lblDescription = new LabelControl();
        this.lblDate = new LabelControl();
        this.lblNumber = new LabelControl();
        this.infoPanel = new Panel();
        this.lblUser = new LabelControl();
        this.txtUser = new TextEdit();
        this.lblVersion = new LabelControl();
        this.lblClock = new LabelControl();
        this.txtNumber = new TextEdit();
        this.dateEntry = new DateEdit();
        this.gridDetail = new GridControl();
        this.gridViewDetail = new GridView();
        this.colId = new GridColumn();
        this.colState = new GridColumn();
        this.colNo = new GridColumn();
        this.colCode = new GridColumn();
        this.repoCodeLookup = new RepositoryItemSearchLookUpEdit();
        this.repoCodeLookupView = new GridView();
        this.colName = new GridColumn();
        this.colMemo = new GridColumn();
        this.colDebit = new GridColumn();
        this.repoDebit = new RepositoryItemTextEdit();
        this.colCredit = new GridColumn();
        this.repoCredit = new RepositoryItemTextEdit();
        this.colCurrency = new GridColumn();
        this.colRate = new GridColumn();
        this.repoRate = new RepositoryItemTextEdit();
        this.colAmount = new GridColumn();
        this.colSpecial = new GridColumn();
        this.colRemark = new GridColumn();
        this.repoRemarkLookup = new RepositoryItemSearchLookUpEdit();
        this.repoRemarkLookupView = new GridView();
        this.gridView3 = new GridView();
        ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtClock.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.closePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
        this.bottomPanel.SuspendLayout();
        this.totalsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtTotalCredit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTotalDebit.Properties)).BeginInit();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chkShowCurrency.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
        this.infoPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCodeLookup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCodeLookupView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoDebit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCredit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoRate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoRemarkLookup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoRemarkLookupView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
        this.SuspendLayout();
        // 
        // btnDeleteRow
        // 
        this.btnDeleteRow.Location = new Point(5, 4);
        this.btnDeleteRow.Name = StringResolver.sen(-1292794851);
        this.btnDeleteRow.Size = new Size(81, 23);
        this.btnDeleteRow.TabIndex = 0;
        this.btnDeleteRow.TabStop = false;
        this.btnDeleteRow.Text = StringResolver.sen(-1292794826);
        this.btnDeleteRow.Click += new EventHandler(this.btnDeleteRow_Click);
        // 
        // txtVersion
        // 
        this.txtVersion.Enabled = false;
        this.txtVersion.Location = new Point(64, 32);
        this.txtVersion.Name = StringResolver.sen(-1292800983);
        this.txtVersion.Size = new Size(63, 20);
        this.txtVersion.TabIndex = 1;
        this.txtVersion.TabStop = false;
        // 
        // txtClock
        // 
        this.txtClock.Enabled = false;
        this.txtClock.Location = new Point(64, 9);
        this.txtClock.Name = StringResolver.sen(-1292800963);
        this.txtClock.Size = new Size(63, 20);
        this.txtClock.TabIndex = 0;
        this.txtClock.TabStop = false;
        // 
        // buttonPanel
        // 
        this.buttonPanel.BorderStyle = BorderStyles.NoBorder;
        this.buttonPanel.Controls.Add(this.btnNew);
        this.buttonPanel.Controls.Add(this.btnPrint);
        this.buttonPanel.Controls.Add(this.btnDelete);
        this.buttonPanel.Controls.Add(this.closePanel);
        this.buttonPanel.Controls.Add(this.btnSave);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Location = new Point(0, 40);
        this.buttonPanel.Name = StringResolver.sen(-1292800529);
        this.buttonPanel.Size = new Size(775, 36);
        this.buttonPanel.TabIndex = 2;
        // 
        // btnNew
        // 
        this.btnNew.Image = ((Image)(resources.GetObject(StringResolver.sen(-1292800524))));
        this.btnNew.Location = new Point(7, 6);
        this.btnNew.Name = StringResolver.sen(-1292800626);
        this.btnNew.Size = new Size(84, 24);
        this.btnNew.TabIndex = 0;
        this.btnNew.Text = StringResolver.sen(-1292800610);
        this.btnNew.Click += new EventHandler(this.btnNew_Click);
        this.btnNew.Enter += new EventHandler(this.btnNew_Enter);
        // 
        // btnPrint
        // 
        this.btnPrint.Image = ((Image)(resources.GetObject(StringResolver.sen(-1292806706))));
        this.btnPrint.Location = new Point(277, 6);
        this.btnPrint.Name = StringResolver.sen(-1292806693);
        this.btnPrint.Size = new Size(84, 24);
        this.btnPrint.TabIndex = 3;
        this.btnPrint.Text = StringResolver.sen(-1292806678);
        this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
        this.btnPrint.Enter += new EventHandler(this.btnPrint_Enter);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = ((Image)(resources.GetObject(StringResolver.sen(-1292820174))));
        this.btnDelete.Location = new Point(187, 6);
        this.btnDelete.Name = StringResolver.sen(-1292825069);
        this.btnDelete.Size = new Size(84, 24);
        this.btnDelete.TabIndex = 2;
        this.btnDelete.Text = StringResolver.sen(-1292816689);
        this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
        this.btnDelete.Enter += new EventHandler(this.btnDelete_Enter);
        // 
        // closePanel
        // 
        this.closePanel.Controls.Add(this.btnClose);
        this.closePanel.Dock = DockStyle.Right;
        this.closePanel.Location = new Point(673, 0);
        this.closePanel.Name = StringResolver.sen(-1292800605);
        this.closePanel.Size = new Size(102, 36);
        this.closePanel.TabIndex = 4;
        // 
        // btnClose
        // 
        this.btnClose.Image = ((Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.btnClose.Location = new Point(11, 6);
        this.btnClose.Name = StringResolver.sen(-1292806773);
        this.btnClose.Size = new Size(84, 24);
        this.btnClose.TabIndex = 0;
        this.btnClose.Text = StringResolver.sen(-1292806758);
        this.btnClose.Click += new EventHandler(this.btnClose_Click);
        this.btnClose.Enter += new EventHandler(this.btnClose_Enter);
        // 
        // btnSave
        // 
        this.btnSave.Image = ((Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.btnSave.Location = new Point(97, 6);
        this.btnSave.Name = StringResolver.sen(-1292825510);
        this.btnSave.Size = new Size(84, 24);
        this.btnSave.TabIndex = 1;
        this.btnSave.Text = StringResolver.sen(-1292825494);
        this.btnSave.Click += new EventHandler(this.btnSave_Click);
        this.btnSave.Enter += new EventHandler(this.btnSave_Enter);
        // 
        // gridView1
        // 
        this.gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.gridView1.Name = StringResolver.sen(-1292800600);
        this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView1.OptionsView.ShowGroupPanel = false;
        // 
        // gridView2
        // 
        this.gridView2.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.gridView2.Name = StringResolver.sen(-1292800690);
        this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView2.OptionsView.ShowGroupPanel = false;
        // 
        // clockTimer
        // 
        this.clockTimer.Enabled = true;
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.clockTimer_Tick);
        // 
        // bottomPanel
        // 
        this.bottomPanel.Controls.Add(this.totalsPanel);
        this.bottomPanel.Controls.Add(this.buttonPanel);
        this.bottomPanel.Controls.Add(this.btnDeleteRow);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, 343);
        this.bottomPanel.Name = StringResolver.sen(-1292800674);
        this.bottomPanel.Size = new Size(775, 76);
        this.bottomPanel.TabIndex = 2;
        // 
        // totalsPanel
        // 
        this.totalsPanel.Controls.Add(this.txtTotalCredit);
        this.totalsPanel.Controls.Add(this.txtTotalDebit);
        this.totalsPanel.Dock = DockStyle.Right;
        this.totalsPanel.Location = new Point(393, 0);
        this.totalsPanel.Name = StringResolver.sen(-1292794427);
        this.totalsPanel.Size = new Size(382, 40);
        this.totalsPanel.TabIndex = 1;
        // 
        // txtTotalCredit
        // 
        this.txtTotalCredit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtTotalCredit.Location = new Point(237, 7);
        this.txtTotalCredit.Name = StringResolver.sen(-1292794422);
        this.txtTotalCredit.Properties.Appearance.Options.UseTextOptions = true;
        this.txtTotalCredit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtTotalCredit.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtTotalCredit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtTotalCredit.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtTotalCredit.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtTotalCredit.Properties.ReadOnly = true;
        this.txtTotalCredit.Size = new Size(138, 20);
        this.txtTotalCredit.TabIndex = 1;
        // 
        // txtTotalDebit
        // 
        this.txtTotalDebit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtTotalDebit.Location = new Point(93, 7);
        this.txtTotalDebit.Name = StringResolver.sen(-1292794407);
        this.txtTotalDebit.Properties.Appearance.Options.UseTextOptions = true;
        this.txtTotalDebit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtTotalDebit.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtTotalDebit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtTotalDebit.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtTotalDebit.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtTotalDebit.Properties.ReadOnly = true;
        this.txtTotalDebit.Size = new Size(138, 20);
        this.txtTotalDebit.TabIndex = 0;
        // 
        // headerPanel
        // 
        this.headerPanel.Controls.Add(this.chkShowCurrency);
        this.headerPanel.Controls.Add(this.cboType);
        this.headerPanel.Controls.Add(this.lblType);
        this.headerPanel.Controls.Add(this.txtDescription);
        this.headerPanel.Controls.Add(this.lblDescription);
        this.headerPanel.Controls.Add(this.lblDate);
        this.headerPanel.Controls.Add(this.lblNumber);
        this.headerPanel.Controls.Add(this.infoPanel);
        this.headerPanel.Controls.Add(this.txtNumber);
        this.headerPanel.Controls.Add(this.dateEntry);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Location = new Point(0, 0);
        this.headerPanel.Name = StringResolver.sen(-1292806738);
        this.headerPanel.Size = new Size(775, 82);
        this.headerPanel.TabIndex = 0;
        // 
        // chkShowCurrency
        // 
        this.chkShowCurrency.Location = new Point(457, 35);
        this.chkShowCurrency.Name = StringResolver.sen(-1292794377);
        this.chkShowCurrency.Properties.Caption = StringResolver.sen(-1292794374);
        this.chkShowCurrency.Size = new Size(167, 19);
        this.chkShowCurrency.TabIndex = 4;
        this.chkShowCurrency.CheckedChanged += new EventHandler(this.chkShowCurrency_CheckedChanged);
        // 
        // cboType
        // 
        this.cboType.Location = new Point(320, 33);
        this.cboType.Name = StringResolver.sen(-1292801499);
        this.cboType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cboType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cboType.Size = new Size(100, 20);
        this.cboType.TabIndex = 3;
        this.cboType.EditValueChanged += new EventHandler(this.cboType_EditValueChanged);
        this.cboType.Enter += new EventHandler(this.cboType_Enter);
        // 
        // lblType
        // 
        this.lblType.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblType.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblType.Location = new Point(238, 36);
        this.lblType.Name = StringResolver.sen(-1292825574);
        this.lblType.Size = new Size(76, 13);
        this.lblType.TabIndex = 68;
        this.lblType.Text = StringResolver.sen(-1292794466);
        // 
        // txtDescription
        // 
        this.txtDescription.Location = new Point(320, 9);
        this.txtDescription.Name = StringResolver.sen(-1292794464);
        this.txtDescription.Properties.MaxLength = 255;
        this.txtDescription.Properties.ValidateOnEnterKey = true;
        this.txtDescription.Size = new Size(314, 20);
        this.txtDescription.TabIndex = 2;
        this.txtDescription.EditValueChanged += new EventHandler(this.txtDescription_EditValueChanged);
        this.txtDescription.Enter += new EventHandler(this.txtDescription_Enter);
        // 
        // lblDescription
        // 
        this.lblDescription.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblDescription.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblDescription.Location = new Point(238, 12);
        this.lblDescription.Name = StringResolver.sen(-1292794434);
        this.lblDescription.Size = new Size(76, 13);
        this.lblDescription.TabIndex = 66;
        this.lblDescription.Text = StringResolver.sen(-1292800665);
        // 
        // lblDate
        // 
        this.lblDate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblDate.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblDate.Location = new Point(12, 36);
        this.lblDate.Name = StringResolver.sen(-1292801200);
        this.lblDate.Size = new Size(76, 13);
        this.lblDate.TabIndex = 56;
        this.lblDate.Text = StringResolver.sen(-1292801172);
        // 
        // lblNumber
        // 
        this.lblNumber.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblNumber.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblNumber.Location = new Point(12, 12);
        this.lblNumber.Name = StringResolver.sen(-1292816831);
        this.lblNumber.Size = new Size(76, 13);
        this.lblNumber.TabIndex = 55;
        this.lblNumber.Text = StringResolver.sen(-1292801156);
        // 
        // infoPanel
        // 
        this.infoPanel.Controls.Add(this.lblUser);
        this.infoPanel.Controls.Add(this.txtUser);
        this.infoPanel.Controls.Add(this.lblVersion);
        this.infoPanel.Controls.Add(this.lblClock);
        this.infoPanel.Controls.Add(this.txtClock);
        this.infoPanel.Controls.Add(this.txtVersion);
        this.infoPanel.Dock = DockStyle.Right;
        this.infoPanel.Location = new Point(640, 0);
        this.infoPanel.Name = StringResolver.sen(-1292806814);
        this.infoPanel.Size = new Size(135, 82);
        this.infoPanel.TabIndex = 5;
        // 
        // lblUser
        // 
        this.lblUser.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblUser.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblUser.Location = new Point(7, 58);
        this.lblUser.Name = StringResolver.sen(-1292794555);
        this.lblUser.Size = new Size(51, 13);
        this.lblUser.TabIndex = 70;
        this.lblUser.Text = StringResolver.sen(-1292801271);
        // 
        // txtUser
        // 
        this.txtUser.Enabled = false;
        this.txtUser.Location = new Point(64, 55);
        this.txtUser.Name = StringResolver.sen(-1292800899);
        this.txtUser.Size = new Size(63, 20);
        this.txtUser.TabIndex = 69;
        this.txtUser.TabStop = false;
        // 
        // lblVersion
        // 
        this.lblVersion.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblVersion.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblVersion.Location = new Point(9, 35);
        this.lblVersion.Name = StringResolver.sen(-1292801253);
        this.lblVersion.Size = new Size(49, 13);
        this.lblVersion.TabIndex = 61;
        this.lblVersion.Text = StringResolver.sen(-1292801228);
        // 
        // lblClock
        // 
        this.lblClock.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblClock.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblClock.Location = new Point(9, 12);
        this.lblClock.Name = StringResolver.sen(-1292801223);
        this.lblClock.Size = new Size(49, 13);
        this.lblClock.TabIndex = 60;
        this.lblClock.Text = StringResolver.sen(-1292801838);
        // 
        // txtNumber
        // 
        this.txtNumber.Location = new Point(92, 9);
        this.txtNumber.Name = StringResolver.sen(-1292800560);
        this.txtNumber.Properties.MaxLength = 46;
        this.txtNumber.Properties.ValidateOnEnterKey = true;
        this.txtNumber.Size = new Size(129, 20);
        this.txtNumber.TabIndex = 0;
        this.txtNumber.EditValueChanged += new EventHandler(this.txtNumber_EditValueChanged);
        this.txtNumber.Enter += new EventHandler(this.txtNumber_Enter);
        // 
        // dateEntry
        // 
        this.dateEntry.EditValue = null;
        this.dateEntry.Location = new Point(92, 33);
        this.dateEntry.Name = StringResolver.sen(-1292800576);
        this.dateEntry.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.dateEntry.Properties.ValidateOnEnterKey = true;
        this.dateEntry.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        this.dateEntry.Size = new Size(129, 20);
        this.dateEntry.TabIndex = 1;
        this.dateEntry.EditValueChanged += new EventHandler(this.dateEntry_EditValueChanged);
        this.dateEntry.Enter += new EventHandler(this.dateEntry_Enter);
        // 
        // gridDetail
        // 
        this.gridDetail.Dock = DockStyle.Fill;
        this.gridDetail.Location = new Point(0, 82);
        this.gridDetail.MainView = this.gridViewDetail;
        this.gridDetail.Name = StringResolver.sen(-1292807545);
        this.gridDetail.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repoDebit,
            this.repoCredit,
            this.repoRate,
            this.repoCodeLookup,
            this.repoRemarkLookup});
        this.gridDetail.Size = new Size(775, 261);
        this.gridDetail.TabIndex = 1;
        this.gridDetail.ViewCollection.AddRange(new BaseView[] { this.gridViewDetail });
        this.gridDetail.Enter += new EventHandler(this.gridDetail_Enter);
        this.gridDetail.KeyDown += new KeyEventHandler(this.gridDetail_KeyDown);
        this.gridDetail.Leave += new EventHandler(this.gridDetail_Leave);
        // 
        // gridViewDetail
        // 
        this.gridViewDetail.Columns.AddRange(new GridColumn[] {
            this.colId,
            this.colState,
            this.colNo,
            this.colCode,
            this.colName,
            this.colRemark,
            this.colMemo,
            this.colDebit,
            this.colCredit,
            this.colCurrency,
            this.colRate,
            this.colAmount,
            this.colSpecial});
        this.gridViewDetail.GridControl = this.gridDetail;
        this.gridViewDetail.Name = StringResolver.sen(-1292807544);
        this.gridViewDetail.OptionsNavigation.AutoMoveRowFocus = false;
        this.gridViewDetail.OptionsNavigation.UseTabKey = false;
        this.gridViewDetail.OptionsSelection.MultiSelect = true;
        this.gridViewDetail.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridViewDetail.OptionsView.ShowGroupPanel = false;
        this.gridViewDetail.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gridViewDetail_PopupMenuShowing);
        this.gridViewDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewDetail_SelectionChanged);
        this.gridViewDetail.InitNewRow += new InitNewRowEventHandler(this.gridViewDetail_InitNewRow);
        this.gridViewDetail.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.gridViewDetail_FocusedColumnChanged);
        this.gridViewDetail.CellValueChanged += new CellValueChangedEventHandler(this.gridViewDetail_CellValueChanged);
        this.gridViewDetail.CellValueChanging += new CellValueChangedEventHandler(this.gridViewDetail_CellValueChanging);
        this.gridViewDetail.InvalidRowException += new InvalidRowExceptionEventHandler(this.gridViewDetail_InvalidRowException);
        this.gridViewDetail.ValidateRow += new ValidateRowEventHandler(this.gridViewDetail_ValidateRow);
        this.gridViewDetail.RowUpdated += new RowObjectEventHandler(this.gridViewDetail_RowUpdated);
        this.gridViewDetail.KeyDown += new KeyEventHandler(this.gridViewDetail_KeyDown);
        // 
        // colId
        // 
        this.colId.Caption = StringResolver.sen(-1292794530);
        this.colId.FieldName = StringResolver.sen(-1292813052);
        this.colId.Name = StringResolver.sen(-1292794514);
        this.colId.Width = 32;
        // 
        // colState
        // 
        this.colState.Caption = StringResolver.sen(-1292794500);
        this.colState.FieldName = StringResolver.sen(-1292789343);
        this.colState.Name = StringResolver.sen(-1292794609);
        this.colState.Width = 30;
        // 
        // colNo
        // 
        this.colNo.AppearanceHeader.Options.UseTextOptions = true;
        this.colNo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colNo.Caption = StringResolver.sen(-1292794593);
        this.colNo.FieldName = StringResolver.sen(-1292803230);
        this.colNo.Name = StringResolver.sen(-1292794588);
        this.colNo.OptionsColumn.AllowEdit = false;
        this.colNo.OptionsColumn.AllowFocus = false;
        this.colNo.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colNo.OptionsColumn.ReadOnly = true;
        this.colNo.OptionsFilter.AllowAutoFilter = false;
        this.colNo.OptionsFilter.AllowFilter = false;
        this.colNo.Visible = true;
        this.colNo.VisibleIndex = 0;
        this.colNo.Width = 37;
        // 
        // colCode
        // 
        this.colCode.AppearanceHeader.Options.UseTextOptions = true;
        this.colCode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colCode.Caption = StringResolver.sen(-1292813303);
        this.colCode.ColumnEdit = this.repoCodeLookup;
        this.colCode.FieldName = StringResolver.sen(-1292812401);
        this.colCode.Name = StringResolver.sen(-1292794576);
        this.colCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colCode.OptionsFilter.AllowAutoFilter = false;
        this.colCode.OptionsFilter.AllowFilter = false;
        this.colCode.Visible = true;
        this.colCode.VisibleIndex = 1;
        this.colCode.Width = 79;
        // 
        // repoCodeLookup
        // 
        this.repoCodeLookup.AutoHeight = false;
        this.repoCodeLookup.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.repoCodeLookup.Name = StringResolver.sen(-1292795187);
        this.repoCodeLookup.NullText = string.Empty;
        this.repoCodeLookup.View = this.repoCodeLookupView;
        // 
        // repoCodeLookupView
        // 
        this.repoCodeLookupView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.repoCodeLookupView.Name = StringResolver.sen(-1292795162);
        this.repoCodeLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.repoCodeLookupView.OptionsView.ShowGroupPanel = false;
        // 
        // colName
        // 
        this.colName.AppearanceHeader.Options.UseTextOptions = true;
        this.colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colName.Caption = StringResolver.sen(-1292813203);
        this.colName.FieldName = StringResolver.sen(-1292813240);
        this.colName.Name = StringResolver.sen(-1292795252);
        this.colName.OptionsColumn.AllowEdit = false;
        this.colName.OptionsColumn.AllowFocus = false;
        this.colName.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colName.OptionsColumn.ReadOnly = true;
        this.colName.OptionsFilter.AllowAutoFilter = false;
        this.colName.OptionsFilter.AllowFilter = false;
        this.colName.Visible = true;
        this.colName.VisibleIndex = 2;
        this.colName.Width = 117;
        // 
        // colMemo
        // 
        this.colMemo.AppearanceHeader.Options.UseTextOptions = true;
        this.colMemo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colMemo.Caption = StringResolver.sen(-1292807592);
        this.colMemo.FieldName = StringResolver.sen(-1292813625);
        this.colMemo.Name = StringResolver.sen(-1292795238);
        this.colMemo.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colMemo.OptionsFilter.AllowAutoFilter = false;
        this.colMemo.OptionsFilter.AllowFilter = false;
        this.colMemo.Visible = true;
        this.colMemo.VisibleIndex = 3;
        this.colMemo.Width = 180;
        // 
        // colDebit
        // 
        this.colDebit.AppearanceHeader.Options.UseTextOptions = true;
        this.colDebit.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colDebit.Caption = StringResolver.sen(-1292807557);
        this.colDebit.ColumnEdit = this.repoDebit;
        this.colDebit.FieldName = StringResolver.sen(-1292813612);
        this.colDebit.Name = StringResolver.sen(-1292795212);
        this.colDebit.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colDebit.OptionsFilter.AllowAutoFilter = false;
        this.colDebit.OptionsFilter.AllowFilter = false;
        this.colDebit.Visible = true;
        this.colDebit.VisibleIndex = 5;
        this.colDebit.Width = 100;
        // 
        // repoDebit
        // 
        this.repoDebit.AutoHeight = false;
        this.repoDebit.Name = StringResolver.sen(-1292795326);
        // 
        // colCredit
        // 
        this.colCredit.AppearanceHeader.Options.UseTextOptions = true;
        this.colCredit.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colCredit.Caption = StringResolver.sen(-1292807649);
        this.colCredit.ColumnEdit = this.repoCredit;
        this.colCredit.FieldName = StringResolver.sen(-1292813608);
        this.colCredit.Name = StringResolver.sen(-1292795307);
        this.colCredit.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colCredit.OptionsFilter.AllowAutoFilter = false;
        this.colCredit.OptionsFilter.AllowFilter = false;
        this.colCredit.Visible = true;
        this.colCredit.VisibleIndex = 6;
        this.colCredit.Width = 108;
        // 
        // repoCredit
        // 
        this.repoCredit.AutoHeight = false;
        this.repoCredit.Name = StringResolver.sen(-1292795296);
        // 
        // colCurrency
        // 
        this.colCurrency.AppearanceHeader.Options.UseTextOptions = true;
        this.colCurrency.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colCurrency.Caption = StringResolver.sen(-1292795280);
        this.colCurrency.FieldName = StringResolver.sen(-1292812728);
        this.colCurrency.Name = StringResolver.sen(-1292795389);
        this.colCurrency.OptionsColumn.AllowEdit = false;
        this.colCurrency.OptionsColumn.AllowFocus = false;
        this.colCurrency.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colCurrency.OptionsFilter.AllowAutoFilter = false;
        this.colCurrency.OptionsFilter.AllowFilter = false;
        this.colCurrency.Visible = true;
        this.colCurrency.VisibleIndex = 6;
        this.colCurrency.Width = 39;
        // 
        // colRate
        // 
        this.colRate.AppearanceHeader.Options.UseTextOptions = true;
        this.colRate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colRate.Caption = StringResolver.sen(-1292803073);
        this.colRate.ColumnEdit = this.repoRate;
        this.colRate.FieldName = StringResolver.sen(-1292813570);
        this.colRate.Name = StringResolver.sen(-1292795374);
        this.colRate.OptionsFilter.AllowAutoFilter = false;
        this.colRate.OptionsFilter.AllowFilter = false;
        this.colRate.Visible = true;
        this.colRate.VisibleIndex = 8;
        this.colRate.Width = 45;
        // 
        // repoRate
        // 
        this.repoRate.AutoHeight = false;
        this.repoRate.Name = StringResolver.sen(-1292795357);
        // 
        // colAmount
        // 
        this.colAmount.AppearanceHeader.Options.UseTextOptions = true;
        this.colAmount.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colAmount.Caption = StringResolver.sen(-1292795339);
        this.colAmount.FieldName = StringResolver.sen(-1292813691);
        this.colAmount.Name = StringResolver.sen(-1292795335);
        this.colAmount.OptionsColumn.AllowEdit = false;
        this.colAmount.OptionsColumn.AllowFocus = false;
        this.colAmount.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colAmount.OptionsFilter.AllowAutoFilter = false;
        this.colAmount.OptionsFilter.AllowFilter = false;
        this.colAmount.Visible = true;
        this.colAmount.VisibleIndex = 8;
        this.colAmount.Width = 41;
        // 
        // colSpecial
        // 
        this.colSpecial.Caption = StringResolver.sen(-1292789326);
        this.colSpecial.FieldName = StringResolver.sen(-1292789326);
        this.colSpecial.Name = StringResolver.sen(-1292794921);
        // 
        // colRemark
        // 
        this.colRemark.AppearanceHeader.Options.UseTextOptions = true;
        this.colRemark.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colRemark.Caption = StringResolver.sen(-1292794908);
        this.colRemark.ColumnEdit = this.repoRemarkLookup;
        this.colRemark.FieldName = StringResolver.sen(-1292789436);
        this.colRemark.Name = StringResolver.sen(-1292794883);
        this.colRemark.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colRemark.OptionsFilter.AllowAutoFilter = false;
        this.colRemark.OptionsFilter.AllowFilter = false;
        this.colRemark.Visible = true;
        this.colRemark.VisibleIndex = 3;
        // 
        // repoRemarkLookup
        // 
        this.repoRemarkLookup.AutoHeight = false;
        this.repoRemarkLookup.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.repoRemarkLookup.Name = StringResolver.sen(-1292794986);
        this.repoRemarkLookup.View = this.repoRemarkLookupView;
        // 
        // repoRemarkLookupView
        // 
        this.repoRemarkLookupView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.repoRemarkLookupView.Name = StringResolver.sen(-1292794973);
        this.repoRemarkLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.repoRemarkLookupView.OptionsView.ShowGroupPanel = false;
        // 
        // gridView3
        // 
        this.gridView3.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.gridView3.Name = StringResolver.sen(-1292794957);
        this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView3.OptionsView.ShowGroupPanel = false;
        // 
        // VoucherEntryForm2
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(775, 419);
        this.Controls.Add(this.gridDetail);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.bottomPanel);
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292795045);
        this.Text = StringResolver.sen(-1292795029);
        this.FormClosing += new FormClosingEventHandler(this.VoucherEntryForm2_FormClosing);
        this.Load += new EventHandler(this.VoucherEntryForm2_Load);
        this.KeyDown += new KeyEventHandler(this.VoucherEntryForm2_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtClock.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.closePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.totalsPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtTotalCredit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTotalDebit.Properties)).EndInit();
        this.headerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.chkShowCurrency.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboType.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
        this.infoPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCodeLookup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCodeLookupView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoDebit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCredit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoRate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoRemarkLookup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoRemarkLookupView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
        this.ResumeLayout(false);
    }
}
