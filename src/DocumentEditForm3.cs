/*
 * Edits one stored document: a header in the top-panel editors, its lines in the dtTrans table
 * bound to the grid, and per-line detail rows in _dt. The _nState mode (Add, Edit, View, Closed)
 * drives loadStucture, which sets the buttons and the title, and header or line edits move View to
 * Edit through _switchToEdit. _SimpanData validates the form, queues the header, line, stock,
 * detail and journal statements in one BatchWriter, and commits them together; _deleteDocument
 * reverses stock and removes a document the same way. _editIt reloads a saved document and takes a
 * record lock through ComboBinder.SetLock, which _clearAllFields and the closing handler release.
 * autoSave followed by _Edit reloads and resaves a document with progress, audit, locking and most
 * dialogs turned off.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The form is built either empty in Add mode or with a stored number and group in Edit mode. The
/// constructors only prepare state. Loading happens in the Load handler, so autoSave can run that
/// handler directly without showing the form.
/// </summary>
public sealed class DocumentEditForm3 : DevExpress.XtraEditors.XtraForm
{
    // PRIVATE ATTRIBUTES
    private DataAccess _dataAccess;
    /// <summary>
    /// Helpers created in each constructor, most of them with the current user. They must exist
    /// before loadStucture runs, because its Add branch calls _swFForm, and _swFForm queries
    /// _accessChecker.
    /// </summary>
    private ComboBinder _comboBinder;
    private DefaultOptions _defaults;
    private CodeTracker _codeTracker;
    private PriceCalculator _priceCalculator;
    private DocumentValidator _validator;
    private DetailSource _detailSource;
    private AccessChecker _accessChecker;
    /// <summary>
    /// Line table bound to the grid. _generateTemp rebuilds it whenever the fields are cleared or
    /// lines are loaded. _calculateTotals and _SimpanData read it back through the grid's
    /// DataSource, while _checkDetailCount reads this field directly.
    /// </summary>
    private DataTable dtTrans;
    /// <summary>
    /// Detail rows for all lines in one table, each linked to its line by the first column, which
    /// has the same name as the line-id column of dtTrans. _countDetails, _saveDetails and
    /// EntryDialog all work on this table.
    /// </summary>
    private DataTable _dt;
    /// <summary>
    /// Highest line counter in use. _loadLines raises it to the largest number found in any stored
    /// line id, and every new grid row increments it before building its own id.
    /// </summary>
    private int nTransRow;
    /// <summary>
    /// Running journal line number shared by _addPosting and _defaults.aeyl within one save.
    /// _clearAllFields and the save paths set it back to 0, so the next batch numbers its journal
    /// lines from 1.
    /// </summary>
    private int _postingLine;
    /// <summary>
    /// Set by InitNewRow when the new-item row starts. ValidatingEditor accepts a typed item code
    /// only while it is set, and ValidateRow clears it after opening EntryDialog for a new
    /// detail-type line.
    /// </summary>
    private bool fInitNewRow;   // for auto increment / new row editing
    /// <summary>
    /// Quantity sum kept by _calculateTotals and written to the header on save. It is zeroed before
    /// the null-table check there, so an unbound grid leaves it at 0.
    /// </summary>
    private decimal _totalQty;
    /// <summary>
    /// Current mode. _SimpanData writes only in Add or Edit. _editIt and a successful save leave
    /// the form in View until an edit calls _switchToEdit.
    /// </summary>
    private DataHelper.EditMode _nState;
    /// <summary>
    /// Out value of ComboBinder.FillWarehouses. It is passed back, with the line count, to
    /// ComboBinder.UpdateWarehouseState on every recalculation.
    /// </summary>
    private bool fLocationFixed;
    /// <summary>
    /// Set after each cell change. SelectionChanged and the grid's Leave handler recalculate the
    /// totals once and then clear it.
    /// </summary>
    private bool fRowChanged;
    /// <summary>
    /// Marks an unattended run, set by autoSave and _Edit. It suppresses progress updates, audit
    /// writes, the period notice and several message boxes, and it skips the Edit permission check
    /// and the warehouse status check in _SimpanData.
    /// </summary>
    private bool fAutoMode;
    /// <summary>
    /// Set by autoSave. With it, _loadLines gives every loaded line the repost status, _saveDetails
    /// re-adds every detail, and _SimpanData skips the Edit permission check.
    /// </summary>
    private bool fRepost;
    /// <summary>
    /// When set, _clearAllFields and _editIt neither release nor take the record lock. The closing
    /// handler releases the lock regardless of this flag.
    /// </summary>
    private bool fNoLock;
    /// <summary>
    /// Passed to AccessChecker2 in _SimpanData. autoSave clears it.
    /// </summary>
    private bool fCheckAccess = true;

    private System.ComponentModel.IContainer components;
    private PanelControl _pnlControl;
    private Panel _pnlControlRight;
    private SimpleButton _SBbatal;
    private SimpleButton _SBend;
    private SimpleButton _SBsimpan;
    private GridControl _gridControl1;
    private GridView _gridView1;
    private GridView _gridView2;
    private GridView _gridView3;
    private DateEdit _dtpTransaksi;
    private TextEdit _txtVoucher;
    private TextEdit _txtClock;
    private TextEdit _txtUser;
    private GridColumn _colNo;
    private GridColumn _colCode;
    private GridColumn _colName;
    private GridColumn _colQty;
    private GridColumn _colUnit;
    private SimpleButton _SBdetail;
    private SimpleButton _SBbaru;
    private SimpleButton _SBdeleteRow;
    private GridColumn _colLineId;
    private GridColumn _colStatus;
    private System.Windows.Forms.Timer _timer1;
    private PictureEdit _picBox;
    private RepositoryItemTextEdit _repQty;
    private TextEdit _txtOffice;
    private SimpleButton _SBentry;
    private GridColumn _colType;
    private Panel _pnlHorDown;
    private Panel _pnlTotals;
    private Panel _pnlInput;
    private Panel _pnlPicture;
    private LabelControl _lblPicture;
    private Panel _pnlInfo;
    private LabelControl _lblNumber;
    private LabelControl _lblDate;
    private LabelControl _lblUser;
    private LabelControl _lblTime;
    private LabelControl _lblNotes;
    private TextEdit _Notes;
    private LabelControl _lblLocation;
    private ComboBoxEdit _cbGCType;
    private RepositoryItemComboBox _repUnit;
    private RepositoryItemTextEdit _repCode;
    private LabelControl _lblAccess;
    private LookUpEdit _gcAccess;
    private GridColumn _colPrice;
    private RepositoryItemTextEdit _repPrice;
    private GridColumn _colTotal;
    private RepositoryItemTextEdit _repTotal;
    private TextEdit _tbSubTot;
    private GridColumn _colOffice;
    private TextEdit _tbTotalQty;
    private LabelControl _lblTotalQty;
    private LabelControl _lblOffice;
    private GridColumn _colInfo1;
    private GridColumn _colRemark;
    private GridColumn _colInfo2;
    private GridColumn _colCost;
    private SimpleButton _SBreport;
    private GridColumn _colDate;
    private RepositoryItemDateEdit _repDate;
    private GridColumn _colNote;

    /// <summary>
    /// Table names for the header and the lines, a second header table that is also checked for
    /// duplicate numbers, and the default group. The two-argument constructor replaces the group
    /// before CodeTracker is built with it.
    /// </summary>
    private string tblHeader = StringResolver.sen(-1292548851);
    private string tblDetil = StringResolver.sen(-1292202852);
    private string tblHeaderOther = StringResolver.sen(-1292812952);
    private string authorityGroupName = StringResolver.sen(-1292813317);
    /// <summary>
    /// Number the document is stored under. It differs from the number field after the user
    /// renumbers. The Edit save uses it to find and rewrite the stored rows, and adopts the new
    /// number only after a successful commit.
    /// </summary>
    private string _vtran = string.Empty;
    /// <summary>
    /// Warehouse as last loaded or saved. Stock for lines that are removed or moved is reversed at
    /// this location. The Edit save checks warehouse status only when the combo differs from this
    /// value.
    /// </summary>
    private string _prevLocation = string.Empty;
    /// <summary>
    /// Read from _defaults.aqee each time the fields are cleared.
    /// </summary>
    private string _defaultSetting = string.Empty;
    /// <summary>
    /// Item found by ValidatingEditor for a typed code. CellValueChanged reads it immediately
    /// afterwards, so the editor must validate the code before the code cell's value changes.
    /// </summary>
    private DataAccess2 _itemBuffer = new DataAccess2();

    /// <summary>
    /// Filled by the out parameter of _accessChecker.aop during the edit, add and delete permission
    /// checks. When non-empty, it is written into the header row and passed to AuditLog.Write.
    /// </summary>
    public string auditReason = string.Empty;

    /// <summary>
    /// Starts an empty document. The Load handler fills the number later through _newNumber, and
    /// _vtran stays empty until then.
    /// </summary>
    public DocumentEditForm3()
    {
        InitializeComponent();

        // The mode is set before loadStucture runs, so the buttons and title are built for Add.
        _nState = DataHelper.EditMode.Add;

        _dataAccess = new DataAccess(AppContext.CurrentUser);
        _priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        _codeTracker = new CodeTracker(authorityGroupName);
        _comboBinder = new ComboBinder(AppContext.CurrentUser);
        _detailSource = new DetailSource(AppContext.CurrentUser);
        _defaults = new DefaultOptions();
        _validator = new DocumentValidator();
        _accessChecker = new AccessChecker();

        loadStucture();

        _vtran = string.Empty;
    }

    /// <summary>
    /// Opens a stored document. loadStucture runs while _vtran is still empty, so the Edit title
    /// carries no number until the Load handler calls _editIt, which switches to View and rebuilds
    /// the title with the number.
    /// </summary>
    public DocumentEditForm3(string vtran, string group)
    {
        InitializeComponent();
        // The group must be assigned before the helpers are built, because CodeTracker receives it
        // in its constructor.
        authorityGroupName = group;

        _nState = DataHelper.EditMode.Edit;

        _dataAccess = new DataAccess(AppContext.CurrentUser);
        _priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        _codeTracker = new CodeTracker(authorityGroupName);
        _comboBinder = new ComboBinder(AppContext.CurrentUser);
        _detailSource = new DetailSource(AppContext.CurrentUser);
        _defaults = new DefaultOptions();
        _validator = new DocumentValidator();
        _accessChecker = new AccessChecker();

        loadStucture();

        _vtran = vtran;
    }

    /// <summary>
    /// Prepares an unattended pass: AccessChecker2 is built with checks off, dialogs and audit are
    /// suppressed, lines are loaded for reposting, and no record lock is taken. It then runs the
    /// Load handler, which in Edit mode reloads the document through _editIt. _Edit performs the
    /// save afterwards.
    /// </summary>
    public void autoSave()
    {
        fCheckAccess = false;
        fAutoMode = true;
        fRepost = true;
        fNoLock = true;

        _DocumentEditForm3_Load(null, null);
    }

    /// <summary>
    /// Saves the loaded document without user interaction
    /// </summary>
    public int _Edit(out string sMessage)
    {
        sMessage = string.Empty;
        // _editIt leaves the form in View, and _SimpanData only writes in Add or Edit, so the mode
        // is forced back to Edit here.
        _nState = DataHelper.EditMode.Edit;
        fAutoMode = true;
        // sMessage carries the success text, the commit error, or the refusal text where a check
        // produces one. Some checks return with it empty.
        return _SimpanData(false, out sMessage);
    }

    /// <summary>
    /// Resets the form, then either shows a new number (Add) or loads _vtran (Edit). Styling is
    /// applied last, after the grid already has its table.
    /// </summary>
    private void _DocumentEditForm3_Load(object sender, EventArgs e)
    {
        _clearAllFields();
        if (_nState == DataHelper.EditMode.Add)
        {
            _newNumber();
        }
        else if (_nState == DataHelper.EditMode.Edit)
        {
            // _editIt ends in View, and the View branch of loadStucture does not change the
            // fields' read-only state, so _swFForm(false) unlocks the header fields here.
            _editIt(_vtran);
            _swFForm(false);
        }

        // These style calls run on every load, after the data is in place.
        DataHelper.StyleControl(_pnlControl);
        DataHelper.StyleControl(_SBbaru);
        DataHelper.StyleControl(_SBsimpan);
        DataHelper.StyleControl(_SBbatal);
        DataHelper.StyleControl(_SBdetail);
        DataHelper.StyleControl(_SBend);
        DataHelper.StyleControl(_SBreport);
        DataHelper.ApplyGridStyle(_gridView1);
        DataHelper.ApplyColumnStyle(_colNo);
        DataHelper.ApplyColumnStyle(_colCode);
        DataHelper.ApplyColumnStyle(_colName);
        DataHelper.ApplyColumnStyle(_colQty);
        DataHelper.ApplyColumnStyle(_colUnit);
        DataHelper.ApplyColumnStyle(_colInfo1);
        DataHelper.ApplyColumnStyle(_colInfo2);
        DataHelper.ApplyColumnStyle(_colRemark);
        DataHelper.ApplyColumnStyle(_colPrice);
        DataHelper.ApplyColumnStyle(_colTotal);
        DataHelper.ApplyColumnStyle(_colDate);
        DataHelper.ApplyColumnStyle(_colNote);
    }

    /// <summary>
    /// Builds the table of document lines
    /// </summary>
    private void _generateTemp()
    {
        // Drops the old line table and builds a fresh one. Only the columns given a type are
        // decimal or DateTime; the rest hold strings, and readers convert them through
        // DataHelper.ToDecimal, ToText and ToInt.
        dtTrans = null;
        dtTrans = new DataTable(StringResolver.sen(-1292789348));
        dtTrans.Columns.Add(StringResolver.sen(-1292813052));
        dtTrans.Columns.Add(StringResolver.sen(-1292789343));
        dtTrans.Columns.Add(StringResolver.sen(-1292658103));
        dtTrans.Columns.Add(StringResolver.sen(-1292819850));
        dtTrans.Columns.Add(StringResolver.sen(-1292803230));
        dtTrans.Columns.Add(StringResolver.sen(-1292764032));
        dtTrans.Columns.Add(StringResolver.sen(-1292782629));
        dtTrans.Columns.Add(StringResolver.sen(-1292202819), typeof(decimal));
        dtTrans.Columns.Add(StringResolver.sen(-1292202932), typeof(decimal));
        dtTrans.Columns.Add(StringResolver.sen(-1292803198), typeof(decimal));
        dtTrans.Columns.Add(StringResolver.sen(-1292763996));
        dtTrans.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal));
        dtTrans.Columns.Add(StringResolver.sen(-1292790349), typeof(decimal));
        dtTrans.Columns.Add(StringResolver.sen(-1292764251));
        dtTrans.Columns.Add(StringResolver.sen(-1292825454));
        dtTrans.Columns.Add(StringResolver.sen(-1292219442));
        dtTrans.Columns.Add(StringResolver.sen(-1292202894), typeof(decimal));
        dtTrans.Columns.Add(StringResolver.sen(-1292744732), typeof(System.DateTime));
        dtTrans.Columns.Add(StringResolver.sen(-1292660283));
        // New line ids count from zero again unless _loadLines raises this counter afterwards.
        nTransRow = 0;
    }

    /// <summary>
    /// Builds the table of line details
    /// </summary>
    private void _generateTempDetil()
    {
        // Builds an empty detail table with one decimal column. It is replaced on every clear and
        // every load, and its rows reach the database only through _saveDetails.
        _dt = null;
        _dt = new DataTable(StringResolver.sen(-1292638781));

        _dt.Columns.Add(StringResolver.sen(-1292813052));
        _dt.Columns.Add(StringResolver.sen(-1292234194));
        _dt.Columns.Add(StringResolver.sen(-1292789343));
        _dt.Columns.Add(StringResolver.sen(-1292764032));
        _dt.Columns.Add(StringResolver.sen(-1292149093));
        _dt.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal));
    }

    /// <summary>
    /// Maps _nState to button availability, the image and text of the cancel/delete button, and the
    /// form title. Add and Closed also set the header fields' read-only state through _swFForm;
    /// Edit and View leave it as it was. In Edit and View the entry button is left to
    /// SelectionChanged.
    /// </summary>
    private void loadStucture()
    {
        switch (_nState)
        {
            // In Add, the cancel/delete button shows the refresh_16 image; in Edit and View it
            // shows the delete image.
            case DataHelper.EditMode.Add:
                _SBbaru.Enabled = false;
                _SBdetail.Enabled = false;
                _SBreport.Enabled = false;
                _SBbatal.Enabled = true;
                _SBsimpan.Enabled = true;
                _SBentry.Enabled = false;
                _SBbatal.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1291987649), StringResolver.sen(-1292608941), string.Empty);
                _SBbatal.Text = StringResolver.sen(-1292816689);
                _swFForm(false);
                break;
            case DataHelper.EditMode.Edit:
                _SBbaru.Enabled = true;
                _SBdetail.Enabled = true;
                _SBreport.Enabled = true;
                _SBbatal.Enabled = true;
                _SBsimpan.Enabled = true;
                _SBbatal.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1291988278), StringResolver.sen(-1292608941), _vtran);
                _SBbatal.Text = StringResolver.sen(-1292824910);
                break;
            // View differs from Edit only in that the save button is disabled. Any header or line
            // edit calls _switchToEdit, which re-enables it.
            case DataHelper.EditMode.View:
                _SBbaru.Enabled = true;
                _SBdetail.Enabled = true;
                _SBreport.Enabled = true;
                _SBbatal.Enabled = true;
                _SBsimpan.Enabled = false;
                _SBbatal.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1291988278), StringResolver.sen(-1292608941), _vtran);
                _SBbatal.Text = StringResolver.sen(-1292824910);
                break;
            case DataHelper.EditMode.Closed:
                _SBbaru.Enabled = true;
                _SBdetail.Enabled = false;
                _SBreport.Enabled = false;
                _SBbatal.Enabled = false;
                _SBsimpan.Enabled = false;
                _SBentry.Enabled = false;
                _SBbatal.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1291987649), StringResolver.sen(-1292608941), string.Empty);
                // Closed clears the form, which releases the lock on _vtran unless fNoLock is set,
                // and then makes the header fields read-only. Of the buttons set here, only the
                // new-document button stays enabled.
                _clearAllFields();
                _SBbatal.Text = StringResolver.sen(-1292816689);
                _swFForm(true);
                DataHelper.SetStatus(Messages.uzj);
                break;
        }
    }

    /// <summary>
    /// Reset all input fields but not master data
    /// </summary>
    private void _clearAllFields()
    {
        // The record lock held under the current _vtran is released before anything else is reset,
        // unless fNoLock is set.
        if (!fNoLock)
        {
            _comboBinder.SetLock(_vtran, tblHeader, false, string.Empty, string.Empty);
        }
        // The options object is rebuilt on every clear, then queried for the default _gcAccess
        // value and for _defaultSetting.
        _defaults = new DefaultOptions();
        _gcAccess.EditValue = _defaults.aqee(StringResolver.sen(-1292805241));
        _defaultSetting = _defaults.aqee(StringResolver.sen(-1292805627));
        _postingLine = 0;
        _txtVoucher.Text = string.Empty;
        _txtOffice.EditValue = AppSettings.BranchCode;

        // The date's read-only state comes from the last _swFForm call. An editable date starts at
        // local time; a locked date starts at the server time from PriceCalculator.
        if (!_dtpTransaksi.Properties.ReadOnly)
            _dtpTransaksi.EditValue = DateTime.Now;
        else
            _dtpTransaksi.EditValue = _priceCalculator.GetServerTime();

        _tbSubTot.EditValue = new decimal(0);
        _tbTotalQty.EditValue = new decimal(0);
        _totalQty = 0;
        _Notes.Text = string.Empty;
        // The grid is unbound while both tables are rebuilt, and bound to the new dtTrans again
        // further down.
        _gridControl1.DataSource = null;
        _txtUser.EditValue = AccessChecker.AccessLevel2;

        _picBox.Image = null;
        DataHelper.SetStatus(Messages.uzh);
        // Fills the warehouse combo for the current mode and returns fLocationFixed. The branch
        // code is then selected, and _prevLocation is later taken from the combo text. _editIt
        // overwrites both with the stored warehouse.
        _comboBinder.FillWarehouses(_cbGCType, _nState, out fLocationFixed);
        _cbGCType.SelectedItem = AppSettings.BranchCode;
        // Both branches refill the _gcAccess lookup; only the last aeyl argument changes with the
        // access mode.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Own || AppSettings.CurrentAccessMode == AppSettings.AccessMode.All)
            _defaults.aeyl(_gcAccess, string.Empty, true, false);
        else
            _defaults.aeyl(_gcAccess, string.Empty, true, true);

        _generateTemp();
        _generateTempDetil();
        _prevLocation = _cbGCType.Text;
        _pnlPicture.Visible = AppSettings.ShowPicture;
        DataHelper.FormatQuantityEdit(_tbTotalQty, true);
        DataHelper.FormatAmountEdit(_tbSubTot, true);
        DataHelper.FormatQuantityItem(_repQty);
        DataHelper.FormatAmountItem(_repPrice);
        DataHelper.FormatAmountItem(_repTotal);
        // Only a new document gets the editable style on the date; Edit and View use the plain
        // style.
        if (_nState == DataHelper.EditMode.Add)
            DataHelper.StyleEditableControl(_dtpTransaksi);
        else
            DataHelper.StyleControl(_dtpTransaksi);

        _gridControl1.DataSource = dtTrans;
        // The code column becomes editable again for the empty grid. SelectionChanged and
        // FocusedRowChanged lock it once a real row is focused or selected.
        _colCode.OptionsColumn.AllowEdit = true;
        // The optional columns follow AppSettings each time the form is cleared.
        _colRemark.Visible = AppSettings.ShowRemark;
        _colInfo1.Visible = AppSettings.ShowUnitGroup;
        _colInfo2.Visible = AppSettings.ShowTax;
        _colDate.Visible = AppSettings.TrackUpdates;
        _colNote.Visible = AppSettings.TrackUpdates;
        fRowChanged = false;
    }

    /// <summary>
    /// fl true makes the header fields read-only. For the number, the date and _gcAccess, an aop
    /// check that returns true locks the field whatever fl is. The price columns and the subtotal
    /// are shown only when their own aop check returns true, independently of fl.
    /// </summary>
    private void _swFForm(bool fl)
    {
        if (_accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.ChangeNumber, true))
            _txtVoucher.Properties.ReadOnly = true;
        else
            _txtVoucher.Properties.ReadOnly = fl;

        if (_accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.ChangeDate, true))
            _dtpTransaksi.Properties.ReadOnly = true;
        else
            _dtpTransaksi.Properties.ReadOnly = fl;

        _Notes.Properties.ReadOnly = fl;
        _cbGCType.Properties.ReadOnly = fl;

        if (_accessChecker.aop(StringResolver.sen(-1292202598), AccessChecker.AccessLevel.View, false))
            _gcAccess.Properties.ReadOnly = true;
        else
            _gcAccess.Properties.ReadOnly = fl;

        if (_accessChecker.aop(StringResolver.sen(-1291988233), AccessChecker.AccessLevel.View, false))
        {
            _tbSubTot.Visible = true;
            _colPrice.Visible = true;
            _colTotal.Visible = true;
            return;
        }
        _tbSubTot.Visible = false;
        _colPrice.Visible = false;
        _colTotal.Visible = false;
    }

    private void _swGrid(bool fl)
    {
    }

    /// <summary>
    /// Only View moves to Edit; Add, Edit and Closed are left unchanged, so header edits on a new
    /// document keep it in Add. It is reached from the header change handlers, from
    /// _calculateTotals and after a committed EntryDialog.
    /// </summary>
    private void _switchToEdit()
    {
        if (_nState == DataHelper.EditMode.View)
        {
            _nState = DataHelper.EditMode.Edit;
            // Rebuilding the structure re-enables the save button and sets the Edit title.
            loadStucture();
        }
    }

    /// <summary>
    /// Finds open forms by their Name and refreshes them. Any open form with that name must be a
    /// DocumentListForm, or the cast throws.
    /// </summary>
    private void _refreshListForms()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.sen(-1291988340)))
            {
                ((DocumentListForm)form).RefreshList();
            }
        }
    }

    /// <summary>
    /// Draws the next number from CodeTracker and copies it to _vtran as well, so the Add save sees
    /// no renumbering and skips BuildDeleteQuery.
    /// </summary>
    private void _nextNumber()
    {
        _txtVoucher.Text = _codeTracker.ReadValue();
        _vtran = _txtVoucher.Text;
    }

    /// <summary>
    /// Puts the sen(-1292802568) text into the number field of a new document and copies it to
    /// _vtran.
    /// </summary>
    private void _newNumber()
    {
        _txtVoucher.Text = StringResolver.sen(-1292802568);
        _vtran = _txtVoucher.Text;
    }

    /// <summary>
    /// Sums the line totals and quantities over the rows of the bound table. With no table bound,
    /// it returns after zeroing _totalQty and leaves both text boxes as they were.
    /// </summary>
    private void _calculateTotals()
    {
        DataTable dtLines = (DataTable)_gridControl1.DataSource;
        decimal nTotal = 0;
        _totalQty = 0;
        if (dtLines == null)
            return;

        int nCount = 0;
        foreach (DataRow row in dtLines.Rows)
        {
            nTotal += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            _totalQty += DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
            nCount++;
        }
        // Only the amount is rounded, using Math.Round's default round-half-to-even rule: 10.005 +
        // 2.5 = 12.505 becomes 12.50 at two places, not 12.51. The quantity is shown unrounded.
        nTotal = Math.Round(nTotal, AppSettings.TotalDecimals);
        _tbTotalQty.EditValue = _totalQty;
        _tbSubTot.EditValue = nTotal;
        // The row count and fLocationFixed go to ComboBinder.UpdateWarehouseState. The following
        // _switchToEdit turns any recalculation made in View into an edit.
        ComboBinder.UpdateWarehouseState(_cbGCType, fLocationFixed, nCount);
        _switchToEdit();
    }

    /// <summary>
    /// Validates the form and saves it. Add inserts the header and every line. Edit updates the
    /// header, deletes lines that were removed from the grid, updates or inserts the rest according
    /// to their status, and rebuilds the journal. Statements are queued in one BatchWriter and run
    /// at Commit. Returns -1 when a check refuses the save, 0 after a successful commit, and 1 when
    /// the commit fails.
    /// </summary>
    private int _SimpanData(bool fShow, out string sMessage)
    {
        sMessage = string.Empty;

        BatchWriter batchEdit;
        string sqry, sNumber;
        BatchWriter batchAdd;

        int nRes = -1;
        // The Edit permission is asked only in interactive, non-repost runs, and this check may
        // fill auditReason. The Add permission is asked earlier, in _SBbaru_Click.
        if (_nState == DataHelper.EditMode.Edit && !fAutoMode && !fRepost
            && !_accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.Edit, true, out auditReason))
            return nRes;

        // Second permission check, against the header table. With fCheckAccess cleared by
        // autoSave, AccessChecker2 is built with false.
        AccessChecker2 checker = new AccessChecker2(AppContext.CurrentUser, fCheckAccess);
        if (!checker.uwq(tblHeader, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), authorityGroupName))
            return nRes;

        sqry = string.Empty;
        DateTime tdTrans;
        int nResult;
        DataTable dtLines;
        int nLine;
        DataTable dtOld;
        string sLineId, sOldId;
        DataRow oldRow;
        string sErr = string.Empty;

        nResult = -1;
        sNumber = _txtVoucher.Text.Trim();
        // Messages.CheckPeriod checks the transaction date. It receives fShow and may fill
        // sMessage.
        if (!Messages.CheckPeriod(_dtpTransaksi.DateTime, fShow, out sMessage))
            return nRes;

        if (_txtVoucher.Text.Trim().Equals(string.Empty))
        {
            sqry = StringResolver.sen(-1292802673);
            MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            _txtVoucher.Focus();
            _txtVoucher.EditValue = sNumber;
            return nRes;
        }

        if (_dtpTransaksi.EditValue == null)
        {
            sqry = StringResolver.sen(-1292802648);
            MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            _dtpTransaksi.Focus();
            return nRes;
        }

        // Convert.ToString turns a null EditValue into an empty string, so both a null and an
        // empty access value are refused.
        if (Convert.ToString(_gcAccess.EditValue).Equals(string.Empty))
        {
            sqry = StringResolver.sen(-1292000108);
            MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            _gcAccess.Focus();
            return nRes;
        }

        // A missing table and a table with no rows produce the same message.
        dtLines = (DataTable)_gridControl1.DataSource;
        if (dtLines == null)
        {
            sqry = StringResolver.sen(-1292782358);
            MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            _gridControl1.Focus();
            return nRes;
        }
        if (dtLines.Rows.Count == 0)
        {
            sqry = StringResolver.sen(-1292782358);
            MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            _gridControl1.Focus();
            return nRes;
        }

        // Warehouse status is checked only in interactive runs. In Edit it is checked only when
        // the combo differs from a non-empty _prevLocation; in Add it is always checked.
        if (!fAutoMode)
        {
            if (_nState == DataHelper.EditMode.Edit)
            {
                if (_prevLocation != string.Empty && _cbGCType.EditValue.ToString() != _prevLocation)
                {
                    bool isAllowed = _comboBinder.IsWarehouseOpen(_cbGCType.EditValue.ToString());
                    sqry = string.Empty;
                    if (!isAllowed)
                    {
                        sqry = StringResolver.sen(-1292202740) + _cbGCType.EditValue.ToString() + StringResolver.sen(-1292203314);
                        MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return nRes;
                    }
                }
            }
            else
            {
                bool isAllowed = _comboBinder.IsWarehouseOpen(_cbGCType.EditValue.ToString());
                sqry = string.Empty;
                if (!isAllowed)
                {
                    sqry = StringResolver.sen(-1292202740) + _cbGCType.EditValue.ToString() + StringResolver.sen(-1292203314);
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return nRes;
                }
            }
        }

        // A detail count mismatch stops the save. _checkDetailCount shows its own list unless
        // fAutoMode is set; in that case only sMessage reports the mismatch.
        nResult = _checkDetailCount(false);
        if (nResult == 1)
        {
            if (fAutoMode)
            {
                sqry = StringResolver.sen(-1292203864);
                sMessage = sqry;
            }
            return nRes;
        }

        // Add replaces this time below, and Edit builds its own time from the date editor.
        tdTrans = DateTime.Now;
        nLine = 0;

        if (_nState == DataHelper.EditMode.Add)
        {
            // A number whose trimmed upper-case text equals sen(-1292803582) is replaced by the
            // next CodeTracker number before the duplicate checks run.
            if (_txtVoucher.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                _nextNumber();
                sNumber = _txtVoucher.Text.Trim();
            }

            // A number already present in either header table is refused; a Count of 1 means the
            // number was found.
            nResult = _dataAccess.Count(tblHeader, StringResolver.sen(-1292813033), sNumber);
            if (nResult == 1)
            {
                sqry = string.Format(StringResolver.sen(-1292803575), sNumber);
                MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _txtVoucher.Focus();
                return nRes;
            }
            nResult = _dataAccess.Count(tblHeaderOther, StringResolver.sen(-1292813033), sNumber);
            if (nResult == 1)
            {
                sqry = string.Format(StringResolver.sen(-1292803575), sNumber);
                MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _txtVoucher.Focus();
                return nRes;
            }

            // An editable date keeps the chosen day but takes the time of day from the local
            // clock: a day picked at midnight and saved at 14:30:12 is stored at 14:30:12 on that
            // day. A locked date uses the server time instead.
            if (!_dtpTransaksi.Properties.ReadOnly)
            {
                tdTrans = new DateTime(_dtpTransaksi.DateTime.Year, _dtpTransaksi.DateTime.Month, _dtpTransaksi.DateTime.Day,
                                       DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            }
            else
            {
                tdTrans = _priceCalculator.GetServerTime();
            }

            // From here on statements are only queued; they run together at Commit below.
            batchAdd = new BatchWriter();
            batchAdd.Reset();
            batchAdd.Begin(BatchWriter.BatchOperation.Insert, tblHeader);
            batchAdd.AddValue(StringResolver.sen(-1292813033), sNumber);
            batchAdd.AddValue(StringResolver.sen(-1292803106), _txtOffice.EditValue);
            batchAdd.AddValue(StringResolver.sen(-1292199449), _cbGCType.EditValue);
            batchAdd.AddValue(StringResolver.sen(-1292807496), tdTrans);
            batchAdd.AddValue(StringResolver.sen(-1292819850), authorityGroupName);
            batchAdd.AddValue(StringResolver.sen(-1292812728), AppSettings.BaseCurrency);
            batchAdd.AddValue(StringResolver.sen(-1292803073), 1);
            batchAdd.AddValue(StringResolver.sen(-1292807592), _Notes.EditValue.ToString());
            // The subtotal is written to two header columns, and _totalQty to a third.
            batchAdd.AddValue(StringResolver.sen(-1292782082), _tbSubTot.EditValue);
            batchAdd.AddValue(StringResolver.sen(-1292203910), _totalQty);
            batchAdd.AddValue(StringResolver.sen(-1292203579), _tbSubTot.EditValue);
            batchAdd.AddValue(StringResolver.sen(-1292803177), _txtUser.EditValue);
            batchAdd.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            batchAdd.AddValue(StringResolver.sen(-1292516156), _gcAccess.EditValue);
            batchAdd.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
            batchAdd.AddValue(StringResolver.sen(-1292507589), DataHelper.GetMachineName());
            // The audit reason column is added only when a permission check supplied a reason.
            if (!string.IsNullOrEmpty(auditReason))
            {
                batchAdd.AddValue(StringResolver.sen(-1292803254), auditReason);
            }
            batchAdd.EndStatement();
            if (!fAutoMode)
            {
                DataHelper.SetProgress(20);
            }

            // Lines are queued only when the last duplicate Count returned 0.
            if (nResult == 0)
            {
                foreach (DataRow row in dtLines.Rows)
                {
                    string sCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                    string sUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                    decimal nQty = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                    string sOffice = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                    // The stored line id is the document number followed by the grid's line id;
                    // for number A and grid id B it is AB. The stock calls below use the same id.
                    string sNewId = sNumber + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                    decimal nCost = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

                    batchAdd.Begin(BatchWriter.BatchOperation.Insert, tblDetil);
                    batchAdd.AddValue(StringResolver.sen(-1292813052), sNewId);
                    batchAdd.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                    batchAdd.AddValue(StringResolver.sen(-1292813033), sNumber);
                    batchAdd.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                    batchAdd.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                    batchAdd.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                    batchAdd.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                    batchAdd.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                    batchAdd.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                    batchAdd.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
                    batchAdd.AddValue(StringResolver.sen(-1292534219), nCost);
                    batchAdd.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
                    batchAdd.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
                    batchAdd.EndStatement();

                    decimal nPrice = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]);
                    decimal nDisc1 = 0;
                    decimal nDisc2 = 0;
                    string sPostId = sNewId;
                    // Average costing adds a stock card row and posts the positive quantity at the
                    // current warehouse. Fifo calls sew instead. Any other costing mode queues no
                    // stock statement for the line.
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                    {
                        _priceCalculator.AddStockCard(sPostId, sNumber, tdTrans, authorityGroupName, _cbGCType.EditValue.ToString(),
                            DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                            DataHelper.ToText(row[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, nCost, ref batchAdd);
                        _priceCalculator.PostStock(sCode, _cbGCType.Text, sUnit, nQty, nCost, sOffice, false, ref batchAdd);
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                    {
                        _priceCalculator.sew(sPostId, sNumber, tdTrans, authorityGroupName, _cbGCType.Text,
                            DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                            DataHelper.ToText(row[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, ref batchAdd);
                    }
                    nLine++;
                    if (!fAutoMode)
                    {
                        // Progress is updated from the row count and the number of lines queued so
                        // far.
                        DataHelper.UpdateProgress(dtLines.Rows.Count, nLine, 20, 80);
                    }
                }
            }

            // BuildDeleteQuery runs only when the saved number differs from _vtran. In Add that
            // happens for a number typed by hand, because a number drawn by _nextNumber was
            // already copied to _vtran.
            if (!_vtran.Equals(sNumber))
            {
                _codeTracker.BuildDeleteQuery(_vtran, sNumber, ref batchAdd);
            }
            // _saveDetails queues the detail rows. In Add mode it skips reading stored details.
            _saveDetails(ref batchAdd);

            // Journal lines are queued only for a positive subtotal: one _addPosting kind chosen
            // by CostBasisMode, a second fixed kind, and then a closing aeyl line.
            if (Convert.ToDecimal(_tbSubTot.EditValue) > decimal.Zero)
            {
                string sNotes = _Notes.Text;
                if (AppSettings.CostBasisMode == AppSettings.CostBasis.Standard)
                    _addPosting(ref batchAdd, sNotes, StringResolver.sen(-1292203655), StringResolver.sen(-1292826764), tdTrans);
                else
                    _addPosting(ref batchAdd, sNotes, StringResolver.sen(-1292813270), StringResolver.sen(-1292826764), tdTrans);
                _addPosting(ref batchAdd, sNotes, StringResolver.sen(-1292507907), StringResolver.sen(-1292826764), tdTrans);
                // aeyl receives the _gcAccess value with the subtotal and the sen(-1292826844)
                // side, along with the number, date, notes and office. _postingLine is passed by
                // reference, so its numbering continues from the lines _addPosting queued.
                _defaults.aeyl(string.Empty, decimal.Zero, string.Empty, ref _postingLine,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    false, string.Empty, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    _gcAccess.EditValue.ToString(), Convert.ToDecimal(_tbSubTot.EditValue), StringResolver.sen(-1292826844), 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    sNumber, StringResolver.sen(-1292826708), tdTrans, StringResolver.sen(-1292814171), sNotes,
                    Convert.ToString(_txtOffice.EditValue), StringResolver.sen(-1292814154), decimal.One,
                    DefaultOptions.DefaultPosting, authorityGroupName, ref batchAdd);
            }

            // Commit returns 0 on success and puts the error text in sErr otherwise. The writer is
            // dropped in both cases.
            nResult = batchAdd.Commit(out sErr);
            batchAdd = null;
            if (nResult == 0)
            {
                if (!fAutoMode)
                {
                    AuditLog.Write(AuditLog.AuditAction.Transaction, authorityGroupName, StringResolver.sen(-1291988313), string.Empty, sNumber,
                        AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode,
                        DateTime.Now, AppInfo.ProductName, Application.ProductVersion, auditReason);
                }
                // After a commit, the form adopts the saved number and warehouse and reloads from
                // the database. _editIt takes the lock on the saved number unless fNoLock is set.
                nRes = 0;
                _vtran = sNumber;
                _prevLocation = _cbGCType.Text;
                _editIt(sNumber);
                sqry = string.Format(StringResolver.sen(-1292803327), sNumber);
                sMessage = sqry;
                // The result is shown only when fShow is set, and interactive runs append any
                // period notice from ComboBinder.
                if (fShow)
                {
                    if (!fAutoMode)
                    {
                        string sWarning = _comboBinder.GetPeriodNotice(tdTrans);
                        if (sWarning != string.Empty)
                        {
                            sqry += sWarning;
                        }
                    }
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // _editIt already ended in View; setting it again here rebuilds the buttons and
                // title through loadStucture.
                _nState = DataHelper.EditMode.View;
                loadStucture();
                _refreshListForms();
                if (!fAutoMode)
                {
                    DataHelper.SetStatus(Messages.uzk);
                }
                _postingLine = 0;
            }
            else
            {
                // A -2 from Commit switches the mode to Edit, so the next save takes the update
                // branch instead of inserting the header again. The failure dialog in this branch
                // appears whatever fShow is.
                if (nResult == -2)
                {
                    _nState = DataHelper.EditMode.Edit;
                }
                nRes = 1;
                sMessage = sErr;
                sqry = string.Format(StringResolver.sen(-1292203743), sNumber);
                DialogLauncher.ShowMessageDialog(sqry, sErr);
            }
        }
        else if (_nState == DataHelper.EditMode.Edit)
        {
            // In Edit the number field may not hold the sen(-1292803582) value; the save stops
            // with a message.
            if (_txtVoucher.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                sqry = string.Format(StringResolver.sen(-1292803850), sNumber);
                sMessage = sqry;
                if (!fAutoMode)
                {
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _txtVoucher.Focus();
                }
                return nRes;
            }

            // The stored document is looked up by _vtran. If it is gone, the form switches to
            // Closed and is cleared.
            nResult = _dataAccess.Count(tblHeader, StringResolver.sen(-1292813033), _vtran);
            if (nResult == 0)
            {
                sqry = string.Format(StringResolver.sen(-1292803927), _vtran);
                MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Closed also releases the lock through _clearAllFields and makes the header
                // fields read-only.
                _nState = DataHelper.EditMode.Closed;
                loadStucture();
                return nRes;
            }

            // Renumbering is allowed only when the new number is free in both header tables and
            // the lines have not changed.
            if (!sNumber.Equals(_vtran))
            {
                nResult = _dataAccess.Count(tblHeader, StringResolver.sen(-1292813033), sNumber);
                if (nResult == 1)
                {
                    sqry = string.Format(StringResolver.sen(-1292803575), sNumber);
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _txtVoucher.Focus();
                    return nRes;
                }
                nResult = _dataAccess.Count(tblHeaderOther, StringResolver.sen(-1292813033), sNumber);
                if (nResult == 1)
                {
                    sqry = string.Format(StringResolver.sen(-1292803575), sNumber);
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _txtVoucher.Focus();
                    return nRes;
                }
                // When DataHelper.HasChangedLines reports the lines, renumbering is refused and the old
                // number is put back in the field.
                if (DataHelper.HasChangedLines(dtLines))
                {
                    sqry = string.Format(StringResolver.sen(-1292192043), sNumber);
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _txtVoucher.Focus();
                    _txtVoucher.Text = _vtran;
                    return nRes;
                }
            }

            // Edit keeps the date editor's own time of day, unlike Add, which takes the time from
            // the clock.
            tdTrans = new DateTime(_dtpTransaksi.DateTime.Year, _dtpTransaksi.DateTime.Month, _dtpTransaksi.DateTime.Day,
                                   _dtpTransaksi.DateTime.Hour, _dtpTransaksi.DateTime.Minute, _dtpTransaksi.DateTime.Second);

            // When lines have changed, ComboBinder.ebd checks the detail table against the date; a
            // non-empty result is the refusal text.
            if (DataHelper.HasChangedLines(dtLines))
            {
                string sCheck = _comboBinder.ebd(_dt, tdTrans);
                if (sCheck != string.Empty)
                {
                    sqry = sCheck;
                    sMessage = sqry;
                    if (fShow)
                    {
                        MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return nRes;
                }
            }

            // CheckEditable receives the stored number, the date and the group; any text it
            // returns blocks the save.
            sqry = _comboBinder.CheckEditable(_vtran, tdTrans, authorityGroupName);
            if (sqry != string.Empty)
            {
                sMessage = sqry;
                if (fShow)
                {
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return nRes;
            }

            // The header update sets the number column to sNumber but selects the row by _vtran,
            // so a renumbered document keeps its header row under the new number. The user and
            // time columns are set only in interactive runs.
            batchEdit = new BatchWriter();
            batchEdit.Reset();
            batchEdit.Begin(BatchWriter.BatchOperation.Update, tblHeader);
            batchEdit.AddValue(StringResolver.sen(-1292813033), sNumber);
            batchEdit.AddValue(StringResolver.sen(-1292807496), tdTrans);
            batchEdit.AddValue(StringResolver.sen(-1292819850), authorityGroupName);
            batchEdit.AddValue(StringResolver.sen(-1292199449), _cbGCType.EditValue);
            batchEdit.AddValue(StringResolver.sen(-1292812728), AppSettings.BaseCurrency);
            batchEdit.AddValue(StringResolver.sen(-1292803073), 1);
            batchEdit.AddValue(StringResolver.sen(-1292807592), _Notes.EditValue.ToString());
            batchEdit.AddValue(StringResolver.sen(-1292203910), _totalQty);
            batchEdit.AddValue(StringResolver.sen(-1292203579), _tbSubTot.EditValue);
            batchEdit.AddValue(StringResolver.sen(-1292782082), _tbSubTot.EditValue);
            if (!fAutoMode)
            {
                batchEdit.AddValue(StringResolver.sen(-1292804050), _txtUser.EditValue);
                batchEdit.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            }
            batchEdit.AddValue(StringResolver.sen(-1292516156), _gcAccess.EditValue);
            if (!string.IsNullOrEmpty(auditReason))
            {
                batchEdit.AddValue(StringResolver.sen(-1292803254), auditReason);
            }
            batchEdit.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), _vtran, string.Empty);
            batchEdit.EndStatement();
            if (!fAutoMode)
            {
                DataHelper.SetProgress(20);
            }

            string sQuery = StringResolver.sen(-1291988296);
            dtOld = null;
            // The stored lines are read inside the batch session, by the old number (_vtran) they
            // are still stored under. A failed read returns -1 before the batch runs, so nothing is
            // written.
            batchEdit.mdu(BatchWriter.BatchOperation.Select);
            batchEdit.SetSql(sQuery);
            batchEdit.AddValue(StringResolver.sen(-1292813033), _vtran);
            if (batchEdit.Query(ref dtOld) > 0)
            {
                sqry = string.Format(StringResolver.sen(-1292203743), sNumber);
                sMessage = sqry;
                if (fShow)
                {
                    DialogLauncher.ShowMessageDialog(sqry, string.Empty);
                }
                return nRes;
            }

            // First pass over the stored lines: each stored line whose id is no longer in the grid
            // has its stock reversed and its row deleted. Under Average, the old quantity is
            // posted negated at _prevLocation, so a removed line of 5 posts -5 there.
            nLine = 0;
            if (dtOld != null)
            {
                // lines removed from the grid
                foreach (DataRow oldLine in dtOld.Rows)
                {
                    sOldId = DataHelper.ToText(oldLine[StringResolver.sen(-1292813052)]);
                    if (DataHelper.FindRowIndex(dtLines, StringResolver.sen(-1292813052), sOldId) == -1)
                    {
                        string sOldOffice = DataHelper.ToText(oldLine[StringResolver.sen(-1292819850)]);
                        _priceCalculator.RemoveStockIn(DataHelper.ToText(oldLine[StringResolver.sen(-1292813033)]), DataHelper.ToText(oldLine[StringResolver.sen(-1292764032)]),
                            DataHelper.ToText(oldLine[StringResolver.sen(-1292813052)]), authorityGroupName, ref batchEdit);
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            _priceCalculator.PostStock(DataHelper.ToText(oldLine[StringResolver.sen(-1292764032)]), _prevLocation,
                                DataHelper.ToText(oldLine[StringResolver.sen(-1292763996)]),
                                decimal.MinusOne * DataHelper.ToDecimal(oldLine[StringResolver.sen(-1292803198)]),
                                DataHelper.ToDecimal(oldLine[StringResolver.sen(-1292534219)]), sOldOffice, false, ref batchEdit);
                            _priceCalculator.ReversePosting(sOldId, sNumber, authorityGroupName, PriceCalculator.PostingFlag.Update, ref batchEdit);
                        }
                        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                        {
                            decimal nOldPrice = DataHelper.ToDecimal(oldLine[StringResolver.sen(-1292764389)]);
                            decimal nZero = 0;
                            string sOldUnit = DataHelper.ToText(oldLine[StringResolver.sen(-1292764272)]);
                            string sOldItem = DataHelper.ToText(oldLine[StringResolver.sen(-1292764193)]);
                            decimal nOldQty = DataHelper.ToDecimal(oldLine[StringResolver.sen(-1292813691)]);
                            _priceCalculator.RemoveBatch(sOldId, sNumber, _prevLocation, sOldItem, nOldQty, sOldUnit, nOldPrice, nZero, ref batchEdit);
                        }
                        batchEdit.Begin(BatchWriter.BatchOperation.Delete, tblDetil);
                        batchEdit.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), sOldId, string.Empty);
                        batchEdit.EndStatement();
                        if (!fAutoMode)
                        {
                            DataHelper.UpdateProgress(dtLines.Rows.Count, nLine, 20, 20);
                        }
                    }
                }
            }

            // Second pass, over the grid lines; the status column picks the branch.
            // CellValueChanged writes one status on fresh rows and another when an existing row is
            // edited, _loadLines writes a third in repost mode, and any other status is handled as
            // unchanged.
            if (dtOld != null)
            {
                nLine = 0;
                foreach (DataRow line in dtLines.Rows)
                {
                    sLineId = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
                    if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))
                    {
                        // changed line
                        oldRow = DataHelper.FindRow(dtOld, StringResolver.sen(-1292813052), sLineId);
                        // The stored row with the same id supplies the old code, unit, quantity
                        // and cost for the stock adjustment.
                        string sOldCode = DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]);
                        string sNewCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                        string sOldUnit = DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]);
                        string sNewUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                        decimal nOldQty = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]);
                        decimal nNewQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                        string sNewOffice = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                        decimal nOldCost = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292534219)]);
                        decimal nNewCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                        // A changed line has every column rewritten, and the row is selected by
                        // its id.
                        batchEdit.Begin(BatchWriter.BatchOperation.Update, tblDetil);
                        batchEdit.AddValue(StringResolver.sen(-1292813052), sLineId);
                        batchEdit.AddValue(StringResolver.sen(-1292813033), sNumber);
                        batchEdit.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                        batchEdit.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                        batchEdit.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                        batchEdit.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                        batchEdit.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                        batchEdit.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                        batchEdit.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                        batchEdit.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                        batchEdit.AddValue(StringResolver.sen(-1292534219), nNewCost);
                        batchEdit.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                        batchEdit.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));
                        batchEdit.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), sLineId, string.Empty);
                        batchEdit.EndStatement();

                        decimal nPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]);
                        decimal nDisc1 = 0;
                        decimal nDisc2 = 0;
                        string sPostId = DataHelper.ToText(line[StringResolver.sen(-1292791929)]);
                        // Under Average, the stock card is updated under the line's posting id,
                        // and AdjustStock receives the old quantity negated at _prevLocation and
                        // the new quantity at the current warehouse: old 3 and new 5 pass -3 and
                        // 5. Under Fifo the old and new values go to UpdateBatch instead.
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            _priceCalculator.UpdateStockCard(sPostId, sNumber, tdTrans, authorityGroupName, _cbGCType.Text,
                                DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]),
                                DataHelper.ToText(line[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, nNewCost, ref batchEdit);
                            _priceCalculator.AdjustStock(sOldCode, _prevLocation, sOldUnit, decimal.MinusOne * nOldQty, nOldCost,
                                _cbGCType.Text, sNewUnit, nNewQty, nNewCost, sNewOffice, false, ref batchEdit);
                        }
                        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                        {
                            decimal nOldPrice = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292764141)]);
                            decimal nOldDisc = 0;
                            decimal nNewPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]);
                            decimal nNewDisc = 0;
                            _priceCalculator.UpdateBatch(sLineId, sNumber, sNewCode, _prevLocation, nOldQty, sOldUnit, nOldPrice, nOldDisc,
                                _cbGCType.Text, nNewQty, sNewUnit, nNewPrice, nNewDisc, ref batchEdit);
                        }
                    }
                    else if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                    {
                        // new line
                        string sCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                        // A new line is queued the same way as in Add, with its stored id built
                        // from the number and the grid id.
                        string sUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                        decimal nQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                        string sOffice = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                        string sNewId = sNumber + DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
                        decimal nCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                        batchEdit.Begin(BatchWriter.BatchOperation.Insert, tblDetil);
                        batchEdit.AddValue(StringResolver.sen(-1292813052), sNewId);
                        batchEdit.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                        batchEdit.AddValue(StringResolver.sen(-1292813033), sNumber);
                        batchEdit.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                        batchEdit.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                        batchEdit.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                        batchEdit.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                        batchEdit.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                        batchEdit.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                        batchEdit.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                        batchEdit.AddValue(StringResolver.sen(-1292534219), nCost);
                        batchEdit.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                        batchEdit.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));
                        batchEdit.EndStatement();

                        decimal nPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]);
                        decimal nDisc1 = 0;
                        decimal nDisc2 = 0;
                        string sPostId = sNewId;
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            _priceCalculator.AddStockCard(sPostId, sNumber, tdTrans, authorityGroupName, _cbGCType.Text,
                                DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]),
                                DataHelper.ToText(line[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, nCost, ref batchEdit);
                            _priceCalculator.PostStock(sCode, _cbGCType.Text, sUnit, nQty, nCost, sOffice, false, ref batchEdit);
                        }
                        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                        {
                            _priceCalculator.sew(sPostId, sNumber, tdTrans, authorityGroupName, _cbGCType.Text,
                                DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]),
                                DataHelper.ToText(line[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, ref batchEdit);
                        }
                    }
                    else if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292127580)))
                    {
                        // line to be posted again
                        string sRepostId = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
                        // A reposted line keeps its id and only gets a stock card again, under
                        // Average; under Fifo nothing is queued for it here.
                        decimal nCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            decimal nPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]);
                            decimal nDisc1 = 0;
                            decimal nDisc2 = 0;
                            _priceCalculator.AddStockCard(sRepostId, sNumber, tdTrans, authorityGroupName, _cbGCType.Text,
                                DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]),
                                DataHelper.ToText(line[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, nCost, ref batchEdit);
                        }
                    }
                    else
                    {
                        // unchanged line
                        DataRow oldLine = DataHelper.FindRow(dtOld, StringResolver.sen(-1292813052), sLineId);
                        // An unchanged line has only its id, number and line number rewritten,
                        // which carries over a renumbering and the new order after deleted rows.
                        string sOldCode = DataHelper.ToText(oldLine[StringResolver.sen(-1292764032)]);
                        string sOldUnit = DataHelper.ToText(oldLine[StringResolver.sen(-1292763996)]);
                        string sNewUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                        decimal nOldQty = DataHelper.ToDecimal(oldLine[StringResolver.sen(-1292803198)]);
                        decimal nNewQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                        string sNewOffice = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                        decimal nOldCost = DataHelper.ToDecimal(oldLine[StringResolver.sen(-1292534219)]);
                        decimal nNewCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                        batchEdit.Begin(BatchWriter.BatchOperation.Update, tblDetil);
                        batchEdit.AddValue(StringResolver.sen(-1292813052), sLineId);
                        batchEdit.AddValue(StringResolver.sen(-1292813033), sNumber);
                        batchEdit.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                        batchEdit.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), sLineId, string.Empty);
                        batchEdit.EndStatement();

                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            decimal nPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]);
                            decimal nDisc1 = 0;
                            decimal nDisc2 = 0;
                            string sPostId = DataHelper.ToText(line[StringResolver.sen(-1292791929)]);
                            _priceCalculator.UpdateStockCard(sPostId, sNumber, tdTrans, authorityGroupName, _cbGCType.Text,
                                DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]),
                                DataHelper.ToText(line[StringResolver.sen(-1292763996)]), nPrice, nDisc1, nDisc2, nNewCost, ref batchEdit);
                            // Stock moves only when the warehouse has changed; the stock card is
                            // refreshed in either case.
                            if (!_prevLocation.Equals(_cbGCType.Text))
                            {
                                _priceCalculator.AdjustStock(sOldCode, _prevLocation, sOldUnit, decimal.MinusOne * nOldQty, nOldCost,
                                    _cbGCType.Text, sNewUnit, nNewQty, nNewCost, sNewOffice, false, ref batchEdit);
                            }
                        }
                    }
                    nLine++;
                    if (!fAutoMode)
                    {
                        DataHelper.UpdateProgress(dtLines.Rows.Count, nLine, 20, 80);
                    }
                }
            }
            // The stored lines are no longer needed once both passes are queued.
            dtOld = null;

            // The old number is still in _vtran at this point; BuildDeleteQuery, _saveDetails and
            // DeleteJournal all need it before a successful commit replaces it.
            if (!_vtran.Equals(sNumber))
            {
                _codeTracker.BuildDeleteQuery(_vtran, sNumber, ref batchEdit);
            }
            _saveDetails(ref batchEdit);
            // The whole journal under the old number is deleted and rebuilt below from the current
            // totals.
            _defaults.DeleteJournal(_vtran, ref batchEdit);

            if (Convert.ToDecimal(_tbSubTot.EditValue) > decimal.Zero)
            {
                string sNotes = _Notes.Text;
                if (AppSettings.CostBasisMode == AppSettings.CostBasis.Standard)
                    _addPosting(ref batchEdit, sNotes, StringResolver.sen(-1292203655), StringResolver.sen(-1292826764), tdTrans);
                else
                    _addPosting(ref batchEdit, sNotes, StringResolver.sen(-1292813270), StringResolver.sen(-1292826764), tdTrans);
                _addPosting(ref batchEdit, sNotes, StringResolver.sen(-1292507907), StringResolver.sen(-1292826764), tdTrans);
                // Same closing aeyl journal line as in the Add branch, again continuing
                // _postingLine.
                _defaults.aeyl(string.Empty, decimal.Zero, string.Empty, ref _postingLine,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    false, string.Empty, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    _gcAccess.EditValue.ToString(), Convert.ToDecimal(_tbSubTot.EditValue), StringResolver.sen(-1292826844), 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    string.Empty, decimal.Zero, string.Empty, 0,
                    sNumber, StringResolver.sen(-1292826708), tdTrans, StringResolver.sen(-1292814171), sNotes,
                    Convert.ToString(_txtOffice.EditValue), StringResolver.sen(-1292814154), decimal.One,
                    DefaultOptions.DefaultPosting, authorityGroupName, ref batchEdit);
            }
            // Reset here before Commit, whereas the Add branch resets it only after a success.
            _postingLine = 0;

            nResult = batchEdit.Commit(out sErr);
            batchEdit = null;
            if (nResult == 0)
            {
                if (!fAutoMode)
                {
                    AuditLog.Write(AuditLog.AuditAction.Transaction, authorityGroupName, StringResolver.sen(-1291988045), string.Empty, sNumber,
                        AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode,
                        DateTime.Now, AppInfo.ProductName, Application.ProductVersion, auditReason);
                }
                // _vtran and _prevLocation take the saved values only after a successful commit; a
                // failed commit keeps the old values, so a retry still selects the stored rows.
                _vtran = sNumber;
                _prevLocation = _cbGCType.Text;
                // Interactive runs reload from the database; an unattended run keeps its in-memory
                // tables.
                if (!fAutoMode)
                {
                    _editIt(sNumber);
                }
                sqry = string.Format(StringResolver.sen(-1292803327), sNumber);
                sMessage = sqry;
                if (fShow)
                {
                    if (!fAutoMode)
                    {
                        string sWarning = _comboBinder.GetPeriodNotice(tdTrans);
                        if (sWarning != string.Empty)
                        {
                            sqry += sWarning;
                        }
                    }
                    MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Interactive saves under Average open a preview for the saved number.
                if (!fAutoMode && AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                {
                    PreviewForm preview = new PreviewForm(authorityGroupName, _txtVoucher.Text, this);
                    preview.ShowPreview();
                }
                nRes = 0;
                _nState = DataHelper.EditMode.View;
                loadStucture();
                if (!fAutoMode)
                {
                    _refreshListForms();
                }
                if (!fAutoMode)
                {
                    DataHelper.SetStatus(Messages.uzk);
                }
                if (!fAutoMode)
                {
                    DataHelper.SetProgress(100);
                }
            }
            else
            {
                // On failure the mode stays Edit so the save can be retried, and the dialog
                // depends on fShow.
                nRes = 1;
                sMessage = sErr;
                sqry = string.Format(StringResolver.sen(-1292203743), sNumber);
                if (fShow)
                {
                    DialogLauncher.ShowMessageDialog(sqry, sErr);
                }
            }
        }
        return nRes;
    }

    /// <summary>
    /// Checks that every line of the detail type has as many details as its quantity needs
    /// </summary>
    private int _checkDetailCount(bool fAsk)
    {
        string sList;
        int nResult;
        string sCode = string.Empty;
        sList = string.Empty;
        int nMissing;
        string sUnit = string.Empty;
        int nDetailCount;
        decimal nFactor = 0;

        nResult = 0;
        nDetailCount = 0;
        nMissing = 0;

        // Returns 0 when no line table exists.
        if (dtTrans == null)
            return 0;

        sList = StringResolver.sen(-1292191987);
        foreach (DataRow row in dtTrans.Rows)
        {
            // Only lines whose type equals sen(-1292826780) need details. The same value enables
            // the entry button in SelectionChanged and opens EntryDialog in ValidateRow.
            if (DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                int nQty = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
                sCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                sUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                // Details are matched on the line id exactly as it is held in the grid.
                nDetailCount = _countDetails(DataHelper.ToText(row[StringResolver.sen(-1292813052)]));
                nFactor = _priceCalculator.ConvertQuantity(sCode, sUnit, decimal.One);
                // The required count is the whole quantity times the unit factor, and
                // Convert.ToInt32 rounds the factor to the nearest integer with ties to even.
                // Quantity 3 in a unit of factor 12 needs 36 detail rows; a factor of 2.5 counts
                // as 2.
                if (nQty * Convert.ToInt32(nFactor) != nDetailCount)
                {
                    sList = sList + StringResolver.sen(-1292507418) + sCode + StringResolver.sen(-1292822653)
                          + DataHelper.ToText(row[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                    nMissing++;
                }
            }
        }
        // The list text gets a closing part, and a question part when fAsk is set. It is shown
        // only when at least one line is short.
        sList += StringResolver.sen(-1292192557);
        if (fAsk)
        {
            sList += StringResolver.sen(-1292192607);
        }

        // With fAsk the user may accept the mismatch, and Yes returns 0. Without fAsk the list is
        // shown unless fAutoMode is set, and 1 is returned.
        if (nMissing > 0)
        {
            if (!fAsk)
            {
                if (!fAutoMode)
                {
                    MessageBox.Show(sList, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                nResult = 1;
            }
            else if (MessageBox.Show(sList, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                nResult = 0;
            }
            else
            {
                nResult = 1;
            }
        }
        return nResult;
    }

    /// <summary>
    /// Counts the detail rows whose link column equals the line id, by a linear scan of _dt.
    /// </summary>
    private int _countDetails(string sLineId)
    {
        int nCount = 0;
        foreach (DataRow row in _dt.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.sen(-1292813052)]).Equals(sLineId))
            {
                nCount++;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Queues one journal line per row returned for the given kind. The kind picks the account and
    /// group field names, which are spliced into a select text and run inside the batch for the
    /// number in the number field.
    /// </summary>
    private void _addPosting(ref BatchWriter batch, string sNotes, string sKind, string sSide, DateTime tdTrans)
    {
        string sAccountField, sGroupField;
        string sNumber = string.Empty;
        decimal nAmount;
        string sAccount;
        string sQuery = string.Empty;

        nAmount = 0;
        sAccount = string.Empty;
        sAccountField = string.Empty;
        sGroupField = string.Empty;

        // A kind that matches none of these leaves both field names empty.
        if (sKind.Equals(StringResolver.sen(-1292804116)))
        {
            sAccountField = StringResolver.sen(-1292507306);
            sGroupField = StringResolver.sen(-1292507295);
        }
        else if (sKind.Equals(StringResolver.sen(-1292813270)))
        {
            sAccountField = StringResolver.sen(-1292507277);
            sGroupField = StringResolver.sen(-1292507295);
        }
        else if (sKind.Equals(StringResolver.sen(-1292507371)))
        {
            sAccountField = StringResolver.sen(-1292507368);
            sGroupField = StringResolver.sen(-1292507334);
        }
        else if (sKind.Equals(StringResolver.sen(-1292507960)))
        {
            sAccountField = StringResolver.sen(-1292507937);
            sGroupField = StringResolver.sen(-1292507913);
        }
        else if (sKind.Equals(StringResolver.sen(-1292507907)))
        {
            sAccountField = StringResolver.sen(-1292508018);
            sGroupField = StringResolver.sen(-1292507986);
        }

        sNumber = _txtVoucher.Text.Trim();
        // The select text is concatenated from resolved pieces and the two field names; the
        // document number is bound as a parameter.
        sQuery = StringResolver.sen(-1292007226) + sAccountField + StringResolver.sen(-1292007261) + sGroupField
               + StringResolver.sen(-1292193188) + sAccountField;

        DataTable dtPosting = null;
        batch.mdu(BatchWriter.BatchOperation.Select);
        batch.SetSql(sQuery);
        batch.AddValue(StringResolver.sen(-1292813033), sNumber);
        // A positive Query result ends the method with no journal lines queued; the caller does
        // not check for this.
        if (batch.Query(ref dtPosting) > 0)
            return;

        foreach (DataRow row in dtPosting.Rows)
        {
            nAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292507873)]);
            // Amounts are rounded away from zero, unlike the totals: 2.345 at two places gives
            // 2.35 here but 2.34 under Math.Round's default rule.
            nAmount = Math.Round(nAmount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            sAccount = DataHelper.ToText(row[StringResolver.sen(-1292507858)]);
            // With SeparateReturnAccount set, the kind sen(-1292813270) takes its account from
            // aeyp for the current warehouse instead of from the query row.
            if (AppSettings.SeparateReturnAccount && sKind.Equals(StringResolver.sen(-1292813270)))
            {
                sAccount = _defaults.aeyp(_cbGCType.EditValue.ToString());
            }
            // The counter is incremented before use, so after a reset the first journal line is
            // numbered 1.
            _postingLine++;
            _defaults.AddJournalLine(sAccount, nAmount, sSide, _postingLine, sNumber, StringResolver.sen(-1292826708), tdTrans,
                StringResolver.sen(-1292814171), sNotes, Convert.ToString(_txtOffice.EditValue), StringResolver.sen(-1292814154),
                decimal.One, DefaultOptions.DefaultPosting, string.Empty, ref batch);
        }
    }

    /// <summary>
    /// Queues stock-in work for every detail row. In Edit it first reads the stored details under
    /// _vtran inside the batch and calls DeleteStockCard for each sSerial no longer present in _dt.
    /// </summary>
    private void _saveDetails(ref BatchWriter batch)
    {
        string sNumber = string.Empty;
        string sDetailId;
        string sSerial = string.Empty;
        string sQuery = string.Empty;
        sDetailId = string.Empty;

        if (_nState == DataHelper.EditMode.Edit)
        {
            sNumber = _vtran.Trim();
            sQuery = StringResolver.sen(-1292193275);
            DataTable dtOld = null;
            batch.mdu(BatchWriter.BatchOperation.Select);
            batch.SetSql(sQuery);
            batch.AddValue(StringResolver.sen(-1292149839), sNumber);
            // A positive Query result skips all detail work, including the new rows.
            if (batch.Query(ref dtOld) > 0)
                return;

            foreach (DataRow row in dtOld.Rows)
            {
                sSerial = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                if (DataHelper.FindRowIndex(_dt, StringResolver.sen(-1292149093), sSerial) == -1)
                {
                    _priceCalculator.DeleteStockCard(sSerial, DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                        DataHelper.ToText(row[StringResolver.sen(-1292813052)]), authorityGroupName, ref batch);
                }
            }
        }

        // In repost mode every detail is given the status that the second branch below handles.
        if (fRepost)
        {
            foreach (DataRow row in _dt.Rows)
            {
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
            }
        }

        // Each detail is handled by its status. The fresh-row status adds a stock-in under the
        // number plus the link id. The repost status adds and keeps a stock-in under the link id
        // as stored. Any other status goes to sey with both _vtran and the current number.
        foreach (DataRow row in _dt.Rows)
        {
            sNumber = _txtVoucher.Text.Trim();
            if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                sDetailId = sNumber + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                _priceCalculator.AddStockIn(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                    sDetailId, sNumber, authorityGroupName, Convert.ToString(_cbGCType.EditValue),
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
            }
            else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292139050)))
            {
                sDetailId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                if (fRepost)
                {
                    sSerial = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                    // In repost mode, the earlier rows for this sSerial are deleted from two
                    // tables (the second also matched on the link id) before the stock-in is added
                    // again.
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                    batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), sSerial, StringResolver.sen(-1292827653));
                    batch.EndStatement();
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292616791));
                    batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), sSerial, StringResolver.sen(-1292878063));
                    batch.AddWhere(StringResolver.sen(-1292791929), StringResolver.sen(-1292828373), sDetailId, StringResolver.sen(-1292827653));
                    batch.EndStatement();
                }
                _priceCalculator.AddStockIn(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                    sDetailId, sNumber, authorityGroupName, Convert.ToString(_cbGCType.EditValue),
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                _priceCalculator.KeepStockIn(sDetailId, DataHelper.ToText(row[StringResolver.sen(-1292149093)]),
                    DataHelper.ToText(row[StringResolver.sen(-1292764032)]), sNumber, ref batch);
            }
            else
            {
                sDetailId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                _priceCalculator.sey(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                    sDetailId, _vtran, sNumber, authorityGroupName, Convert.ToString(_cbGCType.EditValue),
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
            }
        }
    }

    /// <summary>
    /// Loads a saved document into the form
    /// </summary>
    private void _editIt(string vtran)
    {
        // A positive Fill result returns before anything is cleared, so the form is left
        // untouched.
        _dataAccess.SetQuery(StringResolver.sen(-1292192828));
        _dataAccess.AddParameter(StringResolver.sen(-1292803658), vtran);
        DataTable dtHeader = null;
        if (_dataAccess.Fill(tblDetil, ref dtHeader, true) > 0)
            return;

        // Clearing releases the lock held under the current _vtran. The lock on vtran is taken
        // before the header row is checked, so an empty result leaves the form cleared but locked.
        _clearAllFields();
        if (!fNoLock)
        {
            // The lock records the machine name and AccessChecker.AccessLevel2.
            _comboBinder.SetLock(vtran, tblHeader, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }

        if (dtHeader != null && dtHeader.Rows.Count > 0)
        {
            _txtVoucher.EditValue = DataHelper.ToText(dtHeader.Rows[0][StringResolver.sen(-1292813033)]);
            _txtOffice.EditValue = DataHelper.ToText(dtHeader.Rows[0][StringResolver.sen(-1292803106)]);
            // _prevLocation is set from the stored warehouse, so later reversals act where the
            // lines were booked.
            _prevLocation = DataHelper.ToText(dtHeader.Rows[0][StringResolver.sen(-1292199449)]);
            _cbGCType.EditValue = DataHelper.ToText(dtHeader.Rows[0][StringResolver.sen(-1292199449)]);
            _dtpTransaksi.EditValue = DataHelper.ToDbValue(dtHeader.Rows[0][StringResolver.sen(-1292807496)]);
            _Notes.EditValue = DataHelper.ToText(dtHeader.Rows[0][StringResolver.sen(-1292807592)]);
            _tbSubTot.EditValue = DataHelper.ToDecimal(dtHeader.Rows[0][StringResolver.sen(-1292203579)]);
            _gcAccess.EditValue = DataHelper.ToText(dtHeader.Rows[0][StringResolver.sen(-1292516156)]);
            // Details are loaded before lines; _loadLines ends with _calculateTotals.
            _loadDetails(vtran);
            _loadLines(vtran);
            // View is set only after every field and table is filled. The header change handlers
            // and _calculateTotals call _switchToEdit, which would turn an earlier View back into
            // Edit.
            _nState = DataHelper.EditMode.View;
            loadStucture();
            // Refreshes the entry button, the picture and the unit list for the selected row.
            _gridView1_SelectionChanged(null, null);
        }
    }

    /// <summary>
    /// Rebuilds dtTrans from the stored lines, marking each as loaded, or as due for reposting when
    /// fRepost is set. A positive Fill result leaves the empty table bound by _clearAllFields.
    /// </summary>
    private void _loadLines(string vtran)
    {
        DataTable dtLines;
        int nLineNo = 0;
        _dataAccess.SetQuery(StringResolver.sen(-1291988138));
        _dataAccess.AddParameter(StringResolver.sen(-1292803658), vtran);
        dtLines = null;
        if (_dataAccess.Fill(tblDetil, ref dtLines, true) > 0)
            return;

        _generateTemp();
        if (dtLines != null)
        {
            for (int i = 0; i < dtLines.Rows.Count; i++)
            {
                DataRow row = dtTrans.NewRow();
                DataRow source = dtLines.Rows[i];
                // The number DataHelper.ExtractNumber finds in each stored id raises nTransRow to
                // the largest value seen. Ids giving 3 and 7 leave 7, and the next new row then
                // uses 8.
                nLineNo = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(source[StringResolver.sen(-1292813052)])));
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                if (!fRepost)
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                else
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(source[StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292819850)] = DataHelper.ToText(source[StringResolver.sen(-1292819850)]);
                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(source[StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(source[StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(source[StringResolver.sen(-1292782629)]);
                row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292803198)]);
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(source[StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292764141)]);
                row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292790349)]);
                row[StringResolver.sen(-1292219442)] = DataHelper.ToText(source[StringResolver.sen(-1292219442)]);
                row[StringResolver.sen(-1292764251)] = DataHelper.ToText(source[StringResolver.sen(-1292764251)]);
                row[StringResolver.sen(-1292825454)] = DataHelper.ToText(source[StringResolver.sen(-1292825454)]);
                row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292202894)]);
                row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(source[StringResolver.sen(-1292744732)]);
                row[StringResolver.sen(-1292660283)] = DataHelper.ToText(source[StringResolver.sen(-1292660283)]);
                dtTrans.Rows.Add(row);
                if (nLineNo > nTransRow)
                {
                    nTransRow = nLineNo;
                }
            }
        }
        // The table is bound and totalled after all rows are added.
        _gridControl1.DataSource = dtTrans;
        _calculateTotals();
        dtLines = null;
    }

    /// <summary>
    /// Rebuilds _dt from the stored details for the number and the group.
    /// </summary>
    private void _loadDetails(string vtran)
    {
        _dataAccess.SetQuery(StringResolver.sen(-1291988814));
        _dataAccess.AddParameter(StringResolver.sen(-1292803658), vtran);
        _dataAccess.AddParameter(StringResolver.sen(-1292193692), authorityGroupName);
        DataTable dtDetail = null;
        if (_dataAccess.Fill(StringResolver.sen(-1292638781), ref dtDetail, true) > 0)
            return;

        _generateTempDetil();
        if (dtDetail != null)
        {
            for (int i = 0; i < dtDetail.Rows.Count; i++)
            {
                DataRow row = _dt.NewRow();
                DataRow source = dtDetail.Rows[i];
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                // Every detail starts with the loaded status also used by _loadLines, so on the
                // next save _saveDetails sends it to sey unless fRepost changes it.
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(source[StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292149093)] = DataHelper.ToText(source[StringResolver.sen(-1292149093)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292764141)]);
                _dt.Rows.Add(row);
            }
        }
        dtDetail = null;
    }

    /// <summary>
    /// Deletes the current document, or drops a new one that was never saved
    /// </summary>
    private void _deleteDocument(bool fAsk)
    {
        // The Delete permission is asked only for a stored document; dropping a new one needs no
        // permission.
        if (_nState == DataHelper.EditMode.Edit || _nState == DataHelper.EditMode.View)
        {
            if (!_accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.Delete, true, out auditReason))
                return;
        }

        string sqry = string.Empty;
        string sOldNumber = _vtran.Trim();
        string sNumber = _txtVoucher.Text.Trim();

        // A non-zero reversal check blocks deletion: the stock reversal check under Average, and
        // the cost reversal check under Fifo unless CostingOption equals sen(-1292824272).
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
        {
            if (_priceCalculator.CheckStockReversal(string.Empty, sOldNumber, authorityGroupName, string.Empty) != 0)
                return;
        }
        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo
                 && !AppSettings.CostingOption.Equals(StringResolver.sen(-1292824272))
                 && _priceCalculator.CheckCostReversal(string.Empty, sOldNumber, authorityGroupName, _cbGCType.EditValue.ToString(), string.Empty) != 0)
        {
            return;
        }

        // A stored document whose posting state is 2 cannot be deleted; the message appears only
        // when fAsk is set.
        if (_vtran.Trim().ToUpper() != StringResolver.sen(-1292803582) && _priceCalculator.GetPostingState(sOldNumber, authorityGroupName) == 2)
        {
            if (fAsk)
            {
                sqry = string.Format(StringResolver.sen(-1292189994), sNumber);
                MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
        }

        DataHelper.SetProgress(0);
        // CheckUsage returning 2 stops the deletion.
        if (_validator.CheckUsage(sOldNumber, fAsk) == 2)
            return;

        if (fAsk)
        {
            if (_nState == DataHelper.EditMode.Add)
                sqry = string.Format(StringResolver.sen(-1292190026), sNumber);
            else if (_nState == DataHelper.EditMode.Edit || _nState == DataHelper.EditMode.View)
                sqry = string.Format(StringResolver.sen(-1292665953), sNumber);

            if (MessageBox.Show(sqry, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
        }

        // A new document touches no table. Its number goes back through CodeTracker.WriteValue
        // unless it equals the sen(-1292803582) value, and the form moves to Closed.
        if (_nState == DataHelper.EditMode.Add)
        {
            DataHelper.SetProgress(50);
            if (_txtVoucher.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
            {
                _codeTracker.WriteValue(sNumber);
            }
            _nState = DataHelper.EditMode.Closed;
            loadStucture();
            DataHelper.SetProgress(100);
            return;
        }

        // A stored document is removed in one batch, all by the stored number: journal, stock,
        // line postings, the Average posting, then lines, then header.
        if (_nState == DataHelper.EditMode.Edit || _nState == DataHelper.EditMode.View)
        {
            BatchWriter batch = new BatchWriter();
            string sErr = string.Empty;
            DataHelper.SetProgress(30);
            _defaults.DeleteJournal(sOldNumber, ref batch);
            _priceCalculator.ReverseStock(sOldNumber, authorityGroupName, ref batch);
            // _reversePostings reads the stored lines through DataAccess rather than through the
            // batch, then queues its reversals into this batch.
            _reversePostings(sOldNumber, ref batch);
            DataHelper.SetProgress(50);
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                _priceCalculator.ReversePosting(string.Empty, sOldNumber, authorityGroupName, PriceCalculator.PostingFlag.Delete, ref batch);
            }
            batch.Begin(BatchWriter.BatchOperation.Delete, tblDetil);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), sOldNumber, string.Empty);
            batch.EndStatement();
            DataHelper.SetProgress(80);
            batch.Begin(BatchWriter.BatchOperation.Delete, tblHeader);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), sOldNumber, string.Empty);
            batch.EndStatement();

            int nResult = batch.Commit(out sErr);
            batch = null;
            if (nResult == 0)
            {
                if (!fAutoMode)
                {
                    AuditLog.Write(AuditLog.AuditAction.Transaction, string.Empty, StringResolver.sen(-1291988967), string.Empty, sOldNumber,
                        AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode,
                        DateTime.Now, AppInfo.ProductName, Application.ProductVersion, auditReason);
                }
                // Open list forms are refreshed only after a successful commit.
                _refreshListForms();
                if (_txtVoucher.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                {
                    _codeTracker.WriteValue(sNumber);
                }
                _nState = DataHelper.EditMode.Closed;
                loadStucture();
                DataHelper.SetProgress(100);
                return;
            }
            // On failure the mode is unchanged and the error text from Commit is shown.
            sqry = string.Format(StringResolver.sen(-1292325627), sNumber);
            DialogLauncher.ShowMessageDialog(sqry, sErr);
        }
    }

    /// <summary>
    /// Queues a reversal for every stored line. Average posts the negated quantity at
    /// _prevLocation; Fifo calls RemoveBatch with the location stored on the line. A failed Fill or
    /// a missing table queues nothing.
    /// </summary>
    private void _reversePostings(string vtran, ref BatchWriter batch)
    {
        _dataAccess.SetQuery(StringResolver.sen(-1291988931));
        _dataAccess.AddParameter(StringResolver.sen(-1292803658), vtran);
        DataTable dtOld = null;
        if (_dataAccess.Fill(tblDetil, ref dtOld, true) > 0)
            return;
        if (dtOld == null)
            return;

        foreach (DataRow row in dtOld.Rows)
        {
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                _priceCalculator.PostStock(DataHelper.ToText(row[StringResolver.sen(-1292764193)]), _prevLocation,
                    DataHelper.ToText(row[StringResolver.sen(-1292764272)]),
                    decimal.MinusOne * DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]),
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]),
                    DataHelper.ToText(row[StringResolver.sen(-1292819850)]), false, ref batch);
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
            {
                decimal nPrice = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]);
                decimal nDisc = 0;
                string sPostId = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                string sLocation = DataHelper.ToText(row[StringResolver.sen(-1292490902)]);
                string sUnit = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                string sItem = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
                decimal nQty = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
                _priceCalculator.RemoveBatch(sPostId, vtran, sLocation, sItem, nQty, sUnit, nPrice, nDisc, ref batch);
            }
        }
        dtOld = null;
    }

    /// <summary>
    /// Runs the save with dialogs under a wait cursor; the result code is not used here.
    /// </summary>
    private void _SBsimpan_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        string sMessage = string.Empty;
        _SimpanData(true, out sMessage);
        DataHelper.EndWait();
    }

    /// <summary>
    /// Starts a new document after an Add permission check, but refuses while an unsaved Add or
    /// Edit is open.
    /// </summary>
    private void _SBbaru_Click(object sender, EventArgs e)
    {
        if (!_accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.Add, true, out auditReason))
            return;

        if (_nState == DataHelper.EditMode.Edit || _nState == DataHelper.EditMode.Add)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), _txtVoucher.EditValue), AppInfo.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // The mode is set before clearing, so the date style and the warehouse fill both see Add.
        _nState = DataHelper.EditMode.Add;
        _clearAllFields();
        loadStucture();
        _newNumber();
    }

    /// <summary>
    /// The same button cancels a new document or deletes a stored one; _deleteDocument decides by
    /// mode.
    /// </summary>
    private void _SBbatal_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        _deleteDocument(true);
        DataHelper.EndWait();
    }

    private void _SBend_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Removes the first selected line from the grid and its details from _dt. The stored rows are
    /// deleted only at the next save, by the pass that looks for stored ids missing from the grid.
    /// </summary>
    private void _SBdeleteRow_Click(object sender, EventArgs e)
    {
        int nRow = -1;
        string sCode = string.Empty;
        string sLineId = string.Empty;
        string sNumber = _vtran.Trim();
        try
        {
            nRow = _gridView1.GetSelectedRows()[0];
            sCode = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292764032)).ToString();
            sLineId = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292813052)).ToString();
        }
        catch (Exception)
        {
        }

        // Any read failure in the try block leaves sCode empty and ends the click.
        if (sCode.Equals(string.Empty))
            return;

        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average && _priceCalculator.CheckStockReversal(sLineId, sNumber, authorityGroupName, string.Empty) != 0)
            return;

        // A stored line whose detail state is 2 is kept.
        if (_vtran.Trim().ToUpper() != StringResolver.sen(-1292803582) && _priceCalculator.GetDetailState(sNumber, sCode, sLineId, authorityGroupName) == 2)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190641), sCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), sCode), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // SelectRow with the same handle selects the row that moved up into that position. The
            // remaining lines are then renumbered and the totals recomputed.
            _gridView1.DeleteRow(nRow);
            _gridView1.SelectRow(nRow);
            Messages.RemoveRows(_dt, sLineId);
            DataHelper.RenumberRows((DataTable)_gridControl1.DataSource);
            _calculateTotals();
        }
    }

    /// <summary>
    /// Opens EntryDialog for the selected line, with the shared detail table.
    /// </summary>
    private void _SBentry_Click(object sender, EventArgs e)
    {
        int nRow = -1;
        string sCode = string.Empty;
        string sType = string.Empty;
        string sStatus = string.Empty;
        string sLineId = string.Empty;
        decimal nQty = 0;
        decimal nCost = 0;
        decimal nPrice = 0;
        try
        {
            nRow = _gridView1.GetSelectedRows()[0];
            sCode = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292764032)).ToString();
            sLineId = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292813052)).ToString();
            _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292763996)).ToString();
            sType = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292658103)).ToString();
            sStatus = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292789343)).ToString();
            nQty = (decimal)_gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292803198));
            nPrice = (decimal)_gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292764141));
            nCost = Convert.ToDecimal(_gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }

        if (sCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Lines of the sen(-1292826732) type are refused with a message.
        if (sType.Equals(StringResolver.sen(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // The column read as nCost is filled from ConvertQuantity(code, unit, 1), so nAmount is
        // the quantity times the unit factor, the same product _checkDetailCount demands: 3 units
        // of factor 12 give 36.
        decimal nAmount = nCost * nQty;
        decimal nLimit = _priceCalculator.PerBaseUnit(nPrice, nAmount);
        EntryDialog dialog = new EntryDialog(sCode, sLineId, null, nAmount, authorityGroupName, sStatus, nLimit, _dt);
        dialog.ShowDialog();
        // Only a committed dialog moves View to Edit.
        if (dialog.HasCommitted())
        {
            _switchToEdit();
        }
    }

    /// <summary>
    /// Refreshes code-column editing, pending totals, the entry button, the picture and the unit
    /// list from the first selected row.
    /// </summary>
    private void _gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        int nRow = -1;
        string sCode = string.Empty;
        string sType = string.Empty;
        try
        {
            nRow = _gridView1.GetSelectedRows()[0];
            sCode = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292764032)).ToString();
            sType = _gridView1.GetRowCellValue(nRow, StringResolver.sen(-1292658103)).ToString();
        }
        catch (Exception)
        {
        }

        // With no selection the code column is editable; a selected row locks it.
        if (nRow < 0)
            _colCode.OptionsColumn.AllowEdit = true;
        else
            _colCode.OptionsColumn.AllowEdit = false;

        if (fRowChanged)
        {
            _calculateTotals();
            fRowChanged = false;
        }

        if (sCode.Equals(string.Empty))
        {
            _SBentry.Enabled = false;
            return;
        }

        // The entry button is enabled only for detail-type lines.
        if (sType.Equals(StringResolver.sen(-1292826780)))
            _SBentry.Enabled = true;
        else
            _SBentry.Enabled = false;

        _colCode.OptionsColumn.AllowEdit = false;
        _detailSource.ShowPicture(sCode, _picBox, _lblPicture);
        _comboBinder.FillUnits(_repUnit, sCode);
    }

    /// <summary>
    /// Reacts to the edited column. A new item code fills the row from _itemBuffer; quantity and
    /// price edits recompute the line total; remark, date and note edits mark an existing line as
    /// changed. Totals are recomputed after every change.
    /// </summary>
    private void _gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal nPrice, nQty;
        string sStatus, sUnit, sCode;
        int nNo;
        decimal nTotal;
        string sName, sType, sOffice, sInfo1, sInfo2;
        object value = e.Value;

        nQty = 0;
        nPrice = 0;
        nTotal = 0;
        sName = string.Empty;
        sUnit = string.Empty;
        sCode = string.Empty;
        sType = string.Empty;
        sOffice = string.Empty;
        sInfo1 = string.Empty;
        sInfo2 = string.Empty;
        sStatus = string.Empty;
        nNo = 0;
        int nCurrentNo = -1;
        string sLineId;
        decimal nCost = 0;

        try
        {
            // A read failure leaves sStatus empty, which counts as not fresh in the branches
            // below.
            sStatus = _gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            // _itemBuffer was filled by ValidatingEditor for this code.
            sCode = _itemBuffer.GetItemCode();
            sName = _itemBuffer.GetName();
            sUnit = _itemBuffer.GetUnit();
            sType = _itemBuffer.GetItemType();
            nPrice = _itemBuffer.GetPrice();
            sOffice = _itemBuffer.GetCategory();
            sInfo1 = _itemBuffer.GetTax();
            sInfo2 = _itemBuffer.GetUnitGroup();
            _itemBuffer.GetItemCode();
            // nNo starts at the highest line number in dtTrans and is incremented only for a new
            // row.
            nNo = DataHelper.MaxLineNumber(dtTrans);
            nQty = decimal.One;
            // If either read throws, nCurrentNo stays -1 and the row is handled as new; nQty keeps
            // 1 only if its own read failed.
            try
            {
                nQty = Convert.ToDecimal(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                nCurrentNo = Convert.ToInt32(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            {
            }
            // The price from sey replaces the buffered price, rounded to DecimalPlaces. nCost
            // holds the unit factor from ConvertQuantity.
            nPrice = Math.Round(_priceCalculator.sey(sCode, sUnit, AppSettings.BaseCurrency, decimal.One), AppSettings.DecimalPlaces);
            nCost = _priceCalculator.ConvertQuantity(sCode, sUnit, decimal.One);
            sLineId = string.Empty;

            // A row without a line number gets a new id, a line number one above the current
            // maximum, and the fresh-row status if it has none yet. The id joins the
            // sen(-1292815795) text, the office, that text again, DateTime.Now.Ticks, the text
            // once more and nTransRow.
            if (nCurrentNo <= 0)
            {
                nTransRow++;
                nNo++;
                sLineId = StringResolver.sen(-1292815795) + _txtOffice.Text + StringResolver.sen(-1292815795)
                        + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + nTransRow.ToString();
                if (sStatus.Equals(string.Empty))
                {
                    _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), sLineId);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), nNo);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), sName);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), sUnit);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), nQty);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), sType);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), nPrice);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), sOffice);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), sInfo1);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), sInfo2);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), nCost);
                // The line date is stamped only when AppSettings.TrackUpdates is set.
                if (AppSettings.TrackUpdates)
                {
                    _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }
                _colCode.OptionsColumn.AllowEdit = false;
            }
            else
            {
                // A row that already has a line number keeps its id, number and status; only its
                // item fields are replaced.
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), sName);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), sUnit);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), nQty);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), sType);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), nPrice);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), sOffice);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), sInfo1);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), sInfo2);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
            }
            _comboBinder.FillUnits(_repUnit, sCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            try
            {
                // Rows with the fresh-row status keep it; any other row is marked changed, so the
                // Edit save rewrites it.
                if (!sStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            try
            {
                // Total = round(|quantity| × round(price)). Quantity -2 at price 12.345 with two
                // places gives 2 × 12.34 = 24.68.
                nPrice = Math.Round(Convert.ToDecimal(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                nQty = Math.Abs(Convert.ToDecimal(value));
                nTotal = Math.Round(nQty * nPrice, AppSettings.DecimalPlaces);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), nTotal);
                if (!sStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            try
            {
                // A price edit uses its own absolute value and the row's absolute quantity in the
                // same formula.
                nPrice = Math.Abs(Convert.ToDecimal(value));
                nQty = Math.Abs(Convert.ToDecimal(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                nPrice = Math.Round(nPrice, AppSettings.DecimalPlaces);
                nTotal = Math.Round(nQty * nPrice, AppSettings.DecimalPlaces);
                _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), nTotal);
                if (!sStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            try
            {
                if (!sStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        // fRowChanged lets SelectionChanged and the grid's Leave handler total again.
        _calculateTotals();
        fRowChanged = true;
    }

    /// <summary>
    /// While the unit cell is changing, the price and the unit factor for the pending unit are
    /// written into the row before the new value is committed.
    /// </summary>
    private void _gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string sCode = string.Empty;
        string sUnit = string.Empty;
        string sField = string.Empty;
        decimal nPrice = 0;
        try
        {
            sCode = Convert.ToString(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            // The column is taken from the focused column, not from e.
            sField = _gridView1.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (sCode.Equals(string.Empty))
            return;

        if (sField.Equals(StringResolver.sen(-1292763996)))
        {
            sUnit = Convert.ToString(e.Value);
            nPrice = _priceCalculator.sey(sCode, sUnit, AppSettings.BaseCurrency, decimal.One);
            _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), nPrice);
            decimal nCost = _priceCalculator.ConvertQuantity(sCode, sUnit, decimal.One);
            _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), nCost);
        }
    }

    /// <summary>
    /// Last check before a row is committed. It rejects rows without a code, floors the quantity of
    /// detail-type lines and makes every quantity positive, and opens EntryDialog for a new
    /// detail-type line.
    /// </summary>
    private void _gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal nQty = 0;
        string sCode, sType, sStatus, sLineId;
        decimal nAmount;
        decimal nCost = 0;
        decimal nPrice = 0;
        sType = string.Empty;
        sStatus = string.Empty;
        sCode = string.Empty;
        sLineId = string.Empty;
        try
        {
            nQty = Convert.ToDecimal(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            sType = Convert.ToString(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            sCode = Convert.ToString(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            sLineId = Convert.ToString(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            sStatus = Convert.ToString(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            nPrice = Convert.ToDecimal(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            nCost = Convert.ToDecimal(_gridView1.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }

        // A row without an item code is rejected, so it never reaches the line table; the rest
        // is skipped, so fInitNewRow stays set and the row still takes an item code.
        if (sCode.Equals(string.Empty))
        {
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.Valid = false;
            return;
        }

        // For the detail type the quantity is floored before Abs is applied: -2.7 becomes -3 and
        // then 3, while 2.7 becomes 2.
        if (sType.Equals(StringResolver.sen(-1292826780)))
        {
            nQty = Math.Floor(nQty);
            if (fInitNewRow)
            {
                // nCost holds the unit factor, as in _SBentry_Click.
                nAmount = nCost * nQty;
                decimal nLimit = _priceCalculator.PerBaseUnit(nPrice, nAmount);
                EntryDialog dialog = new EntryDialog(sCode, sLineId, null, nAmount, authorityGroupName, sStatus, nLimit, _dt);
                dialog.ShowDialog();
            }
        }

        // Every accepted row ends with a non-negative quantity written back to the grid.
        nQty = Math.Abs(nQty);
        _gridView1.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), nQty);
        _swGrid(true);
        // A row still in the new-item position makes the code column editable for the next entry.
        if (e.RowHandle < 0)
        {
            _colCode.OptionsColumn.AllowEdit = true;
        }
        fInitNewRow = false;
    }

    /// <summary>
    /// Checks a typed item code before the grid accepts it; other columns pass unchecked.
    /// </summary>
    private void _gridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string sValue;
        string sField = string.Empty;
        int nResult;
        decimal nPrice = 0;
        string sCode = string.Empty;
        string sAlias = string.Empty;
        string sName = string.Empty;
        string sUnit = string.Empty;
        string sType = string.Empty;
        string sOffice = string.Empty;
        string sInfo1 = string.Empty;
        string sInfo2 = string.Empty;
        sValue = string.Empty;

        try
        {
            sField = _gridView1.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (sField.Equals(StringResolver.sen(-1292764032)))
        {
            try
            {
                // A null value throws inside the try and leaves sValue empty, so a null or empty
                // code passes here; ValidateRow rejects that row later.
                sValue = e.Value.ToString();
            }
            catch (Exception)
            {
            }

            if (sValue.Equals(string.Empty))
                return;

            sValue = sValue.Trim();
            // Only the new-item row may take a code; a code typed into an existing row is refused
            // with Messages.uyx.
            if (!fInitNewRow)
            {
                e.ErrorText = Messages.uyx;
                e.Valid = false;
                return;
            }

            // The lookup is scoped to the selected warehouse, and results 0 and 1 are both
            // accepted.
            _detailSource.SetBranch(_cbGCType.EditValue.ToString());
            nResult = _detailSource.uxx(sValue, _picBox, _lblPicture, false, ref sCode, ref sAlias, ref sName, ref sUnit, ref nPrice,
                                        ref sType, ref sOffice, ref sInfo1, ref sInfo2);
            if (nResult == 0 || nResult == 1)
            {
                // The buffer holds what CellValueChanged reads once the grid commits e.Value.
                _itemBuffer.SetItemCode(sCode);
                _itemBuffer.SetItemId(sAlias);
                _itemBuffer.SetName(sName);
                _itemBuffer.SetUnit(sUnit);
                _itemBuffer.SetItemType(sType);
                _itemBuffer.SetPrice(nPrice);
                _itemBuffer.SetCategory(sOffice);
                _itemBuffer.SetTax(sInfo1);
                _itemBuffer.SetUnitGroup(sInfo2);
                // A zero or negative price asks the user to confirm; answering No rejects the
                // code.
                if (nPrice <= decimal.Zero
                    && MessageBox.Show(StringResolver.sen(-1292190980) + sCode + StringResolver.sen(-1292191093), AppInfo.ProductName,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    SendKeys.Send(StringResolver.sen(-1292794871));
                    e.Valid = false;
                    return;
                }
                // The code returned by the lookup replaces what was typed.
                e.Value = sCode;
                return;
            }

            // Any other lookup result clears the cell and rejects it with Messages.uys.
            SendKeys.Send(StringResolver.sen(-1292794871));
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.ErrorText = Messages.uys;
            e.Value = null;
            e.Valid = false;
        }
    }

    /// <summary>
    /// Updates the clock field on each tick of the one-second timer.
    /// </summary>
    private void _timer1_Tick(object sender, EventArgs e)
    {
        _txtClock.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    /// <summary>
    /// Closing first repeats the detail check with a Yes/No choice, then offers to save unsaved
    /// work.
    /// </summary>
    private void _DocumentEditForm3_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (_checkDetailCount(true) == 1)
        {
            e.Cancel = true;
            return;
        }

        if (_nState == DataHelper.EditMode.Edit || _nState == DataHelper.EditMode.Add)
        {
            DialogResult dr = MessageBox.Show(string.Format(StringResolver.sen(-1292800074), _txtVoucher.EditValue), AppInfo.ProductName,
                                              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes saves but still cancels the close, so the user closes again after seeing the
            // result.
            if (dr == DialogResult.Yes)
            {
                string sMessage = string.Empty;
                _SimpanData(true, out sMessage);
                e.Cancel = true;
                return;
            }
            if (dr == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            // No on a new document drops it silently; No in Edit simply discards the changes.
            if (dr == DialogResult.No && _nState == DataHelper.EditMode.Add)
            {
                _deleteDocument(false);
            }
        }
        // Every close that reaches this point releases the lock, even when fNoLock is set.
        _comboBinder.SetLock(_vtran, tblHeader, false, string.Empty, string.Empty);
        DataHelper.SetStatus(Messages.uzh);
    }

    private void _SBdetail_Click(object sender, EventArgs e)
    {
        DetailDialog dialog = new DetailDialog(_vtran.Trim(), authorityGroupName);
        dialog.SetReportName(StringResolver.sen(-1291998648));
        dialog.ShowDialog();
    }

    /// <summary>
    /// This handler and the other header change handlers below all move View to Edit through
    /// _switchToEdit.
    /// </summary>
    private void _txtVoucher_EditValueChanged(object sender, EventArgs e)
    {
        _switchToEdit();
    }

    private void _dtpTransaksi_EditValueChanged(object sender, EventArgs e)
    {
        _switchToEdit();
    }

    private void _Notes_EditValueChanged(object sender, EventArgs e)
    {
        _switchToEdit();
    }

    private void _cbGCType_SelectedIndexChanged(object sender, EventArgs e)
    {
        _switchToEdit();
    }

    private void _gcAccess_EditValueChanged(object sender, EventArgs e)
    {
        _switchToEdit();
    }

    /// <summary>
    /// Keyboard shortcuts: Enter is replaced through SendKeys; F9 starts a new document, F11 saves,
    /// F12 cancels or deletes, Ctrl+P opens details, Ctrl+End closes, PageDown moves into the grid
    /// and then to the delete-row button, and PageUp returns to the number. Each button shortcut
    /// runs only when its button is enabled.
    /// </summary>
    private void _DocumentEditForm3_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }

        switch (e.KeyCode)
        {
            case Keys.F9:
                if (_SBbaru.Enabled)
                    _SBbaru_Click(null, null);
                break;
            case Keys.F11:
                e.Handled = true;
                // When the grid has focus, moving focus to _Notes runs the grid's Leave handler,
                // which totals any pending change before the save reads the totals.
                _Notes.Focus();
                if (_SBsimpan.Enabled)
                    _SBsimpan_Click(null, null);
                break;
            case Keys.F12:
                e.Handled = true;
                if (_SBbatal.Enabled)
                    _SBbatal_Click(null, null);
                break;
            case Keys.P:
                if (e.Control && _SBdetail.Enabled)
                    _SBdetail_Click(null, null);
                break;
            case Keys.End:
                if (e.Control)
                    _SBend_Click(null, null);
                break;
            case Keys.PageDown:
                // The first PageDown only focuses the grid; the next one moves on to the
                // delete-row button.
                if (!_gridControl1.Focused)
                {
                    _gridControl1.Focus();
                    return;
                }
                _SBdeleteRow.Focus();
                break;
            case Keys.PageUp:
                _txtVoucher.Focus();
                break;
        }
    }

    /// <summary>
    /// While the grid has focus KeyPreview is off, so the form handler does not see keys; this
    /// handler sends Delete to row removal and forwards every other key to the form handler.
    /// </summary>
    private void _gridControl1_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            _SBdeleteRow_Click(null, null);
            return;
        }
        _DocumentEditForm3_KeyDown(sender, e);
    }

    private void _txtVoucher_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzl);
    }

    private void _dtpTransaksi_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzm);
    }

    /// <summary>
    /// KeyPreview is turned off so that keys pressed in the grid reach the form handler only once,
    /// through the grid's KeyDown.
    /// </summary>
    private void _gridControl1_Enter(object sender, EventArgs e)
    {
        KeyPreview = false;
        DataHelper.SetStatus(Messages.uzx);
    }

    /// <summary>
    /// KeyPreview is restored, and any change not yet totalled is totalled.
    /// </summary>
    private void _gridControl1_Leave(object sender, EventArgs e)
    {
        KeyPreview = true;
        if (fRowChanged)
        {
            _calculateTotals();
            fRowChanged = false;
        }
    }

    private void _SBdeleteRow_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void _SBentry_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    /// <summary>
    /// Refills the _gcAccess lookup on entry, with the same access-mode rule as _clearAllFields.
    /// </summary>
    private void _gcAccess_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Own || AppSettings.CurrentAccessMode == AppSettings.AccessMode.All)
        {
            _defaults.aeyl(_gcAccess, string.Empty, true, false);
            return;
        }
        _defaults.aeyl(_gcAccess, string.Empty, true, true);
    }

    private void _SBbaru_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void _SBsimpan_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void _SBbatal_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void _SBdetail_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void _SBend_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void _Notes_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    /// <summary>
    /// Suppresses the grid's own invalid-row message; ValidateRow and ValidatingEditor give the
    /// feedback instead.
    /// </summary>
    private void _gridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Sets fInitNewRow once when the new-item row starts; a real row handle clears it.
    /// </summary>
    private void _gridView1_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string sField = string.Empty;
        sField = _gridView1.FocusedColumn.FieldName;
        if (e.RowHandle < 0)
        {
            if (!fInitNewRow)
            {
                if (sField.Equals(StringResolver.sen(-1292764032)))
                {
                    _swGrid(false);
                }
                fInitNewRow = true;
            }
        }
        else
        {
            fInitNewRow = false;
        }
    }

    private void _gridView1_KeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Totals are recomputed after each committed row as well.
    /// </summary>
    private void _gridView1_RowUpdated(object sender, RowObjectEventArgs e)
    {
        _calculateTotals();
    }

    /// <summary>
    /// The grid's context menu is disabled.
    /// </summary>
    private void _gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void _txtVoucher_Leave(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Only the new-item row, which has a negative handle, allows typing a code.
    /// </summary>
    private void _gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            _colCode.OptionsColumn.AllowEdit = true;
            return;
        }
        _colCode.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Runs when the grid picks an editor for a cell and corrects the stored value: a quantity of
    /// -4 becomes 4 and 0 becomes 1, and a negative price or sen(-1292874886) value becomes
    /// positive.
    /// </summary>
    private void _gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        string sField = e.Column.FieldName;
        int nRow = e.RowHandle;
        object value = e.CellValue;

        // null and DBNull cells are left as they are.
        if (value == null)
            return;
        if (value == DBNull.Value)
            return;

        if (sField.Equals(StringResolver.sen(-1292803198)))
        {
            decimal nQty = Convert.ToDecimal(value);
            if (nQty <= decimal.Zero)
            {
                nQty = Math.Abs(nQty);
                if (nQty == decimal.Zero)
                {
                    nQty = decimal.One;
                }
                _gridView1.SetRowCellValue(nRow, sField, nQty);
                return;
            }
        }
        else if (sField.Equals(StringResolver.sen(-1292764141)) || sField.Equals(StringResolver.sen(-1292874886)))
        {
            decimal nValue = Convert.ToDecimal(value);
            if (nValue < decimal.Zero)
            {
                nValue = Math.Abs(nValue);
                _gridView1.SetRowCellValue(nRow, sField, nValue);
            }
        }
    }

    /// <summary>
    /// Opens the report for the number currently shown in the number field.
    /// </summary>
    private void _SBreport_Click(object sender, EventArgs e)
    {
        ReportForm3 report = new ReportForm3(_txtVoucher.Text.Trim());
        report.ShowDialog();
    }

    /// <summary>
    /// Disposes the designer container, which owns the clock timer.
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
    /// Designer layout: builds the controls, binds the grid columns to the field names of dtTrans,
    /// wires every event handler of this form, starts the one-second clock timer and turns
    /// KeyPreview on.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentEditForm3));
        _SBentry = new SimpleButton();
        _txtOffice = new TextEdit();
        _picBox = new PictureEdit();
        _SBdeleteRow = new SimpleButton();
        _txtUser = new TextEdit();
        _txtClock = new TextEdit();
        _dtpTransaksi = new DateEdit();
        _txtVoucher = new TextEdit();
        _gridControl1 = new GridControl();
        _gridView1 = new GridView();
        _colLineId = new GridColumn();
        _colStatus = new GridColumn();
        _colType = new GridColumn();
        _colOffice = new GridColumn();
        _colNo = new GridColumn();
        _colCode = new GridColumn();
        _repCode = new RepositoryItemTextEdit();
        _colName = new GridColumn();
        _colInfo1 = new GridColumn();
        _colRemark = new GridColumn();
        _colInfo2 = new GridColumn();
        _colQty = new GridColumn();
        _repQty = new RepositoryItemTextEdit();
        _colUnit = new GridColumn();
        _repUnit = new RepositoryItemComboBox();
        _colPrice = new GridColumn();
        _repPrice = new RepositoryItemTextEdit();
        _colTotal = new GridColumn();
        _repTotal = new RepositoryItemTextEdit();
        _colCost = new GridColumn();
        _pnlControl = new PanelControl();
        _SBreport = new SimpleButton();
        _SBbaru = new SimpleButton();
        _SBdetail = new SimpleButton();
        _SBbatal = new SimpleButton();
        _pnlControlRight = new Panel();
        _SBend = new SimpleButton();
        _SBsimpan = new SimpleButton();
        _gridView2 = new GridView();
        _gridView3 = new GridView();
        _timer1 = new System.Windows.Forms.Timer(components);
        _pnlHorDown = new Panel();
        _pnlTotals = new Panel();
        _tbTotalQty = new TextEdit();
        _lblTotalQty = new LabelControl();
        _tbSubTot = new TextEdit();
        _Notes = new TextEdit();
        _lblNotes = new LabelControl();
        _pnlInput = new Panel();
        _lblAccess = new LabelControl();
        _gcAccess = new LookUpEdit();
        _lblLocation = new LabelControl();
        _cbGCType = new ComboBoxEdit();
        _lblDate = new LabelControl();
        _lblNumber = new LabelControl();
        _pnlInfo = new Panel();
        _lblOffice = new LabelControl();
        _lblUser = new LabelControl();
        _lblTime = new LabelControl();
        _pnlPicture = new Panel();
        _lblPicture = new LabelControl();
        _repDate = new RepositoryItemDateEdit();
        _colDate = new GridColumn();
        _colNote = new GridColumn();
        ((ISupportInitialize)_txtOffice.Properties).BeginInit();
        ((ISupportInitialize)_picBox.Properties).BeginInit();
        ((ISupportInitialize)_txtUser.Properties).BeginInit();
        ((ISupportInitialize)_txtClock.Properties).BeginInit();
        ((ISupportInitialize)_dtpTransaksi.Properties.VistaTimeProperties).BeginInit();
        ((ISupportInitialize)_dtpTransaksi.Properties).BeginInit();
        ((ISupportInitialize)_txtVoucher.Properties).BeginInit();
        ((ISupportInitialize)_gridControl1).BeginInit();
        ((ISupportInitialize)_gridView1).BeginInit();
        ((ISupportInitialize)_repCode).BeginInit();
        ((ISupportInitialize)_repQty).BeginInit();
        ((ISupportInitialize)_repUnit).BeginInit();
        ((ISupportInitialize)_repPrice).BeginInit();
        ((ISupportInitialize)_repTotal).BeginInit();
        ((ISupportInitialize)_pnlControl).BeginInit();
        _pnlControl.SuspendLayout();
        _pnlControlRight.SuspendLayout();
        ((ISupportInitialize)_gridView2).BeginInit();
        ((ISupportInitialize)_gridView3).BeginInit();
        _pnlHorDown.SuspendLayout();
        _pnlTotals.SuspendLayout();
        ((ISupportInitialize)_tbTotalQty.Properties).BeginInit();
        ((ISupportInitialize)_tbSubTot.Properties).BeginInit();
        ((ISupportInitialize)_Notes.Properties).BeginInit();
        _pnlInput.SuspendLayout();
        ((ISupportInitialize)_gcAccess.Properties).BeginInit();
        ((ISupportInitialize)_cbGCType.Properties).BeginInit();
        _pnlInfo.SuspendLayout();
        _pnlPicture.SuspendLayout();
        ((ISupportInitialize)_repDate).BeginInit();
        ((ISupportInitialize)_repDate.VistaTimeProperties).BeginInit();
        SuspendLayout();
        // 
        // _SBentry
        // 
        _SBentry.Location = new Point(90, 6);
        _SBentry.Name = StringResolver.sen(-1292191360);
        _SBentry.Size = new Size(81, 23);
        _SBentry.TabIndex = 1;
        _SBentry.TabStop = false;
        _SBentry.Text = StringResolver.sen(-1292576022);
        _SBentry.Click += new EventHandler(_SBentry_Click);
        _SBentry.Enter += new EventHandler(_SBentry_Enter);
        // 
        // _txtOffice
        // 
        _txtOffice.Enabled = false;
        _txtOffice.Location = new Point(62, 55);
        _txtOffice.Name = StringResolver.sen(-1292800899);
        _txtOffice.Size = new Size(63, 20);
        _txtOffice.TabIndex = 1;
        // 
        // _picBox
        // 
        _picBox.Location = new Point(6, 6);
        _picBox.Name = StringResolver.sen(-1292654996);
        _picBox.Properties.NullText = StringResolver.sen(-1292654978);
        _picBox.Properties.PictureAlignment = ContentAlignment.TopLeft;
        _picBox.Properties.ReadOnly = true;
        _picBox.Properties.SizeMode = PictureSizeMode.Stretch;
        _picBox.Size = new Size(115, 104);
        _picBox.TabIndex = 0;
        // 
        // _SBdeleteRow
        // 
        _SBdeleteRow.Location = new Point(5, 6);
        _SBdeleteRow.Name = StringResolver.sen(-1292794851);
        _SBdeleteRow.Size = new Size(81, 23);
        _SBdeleteRow.TabIndex = 0;
        _SBdeleteRow.TabStop = false;
        _SBdeleteRow.Text = StringResolver.sen(-1292794826);
        _SBdeleteRow.Click += new EventHandler(_SBdeleteRow_Click);
        _SBdeleteRow.Enter += new EventHandler(_SBdeleteRow_Enter);
        // 
        // _txtUser
        // 
        _txtUser.Enabled = false;
        _txtUser.Location = new Point(62, 32);
        _txtUser.Name = StringResolver.sen(-1292800983);
        _txtUser.Size = new Size(63, 20);
        _txtUser.TabIndex = 22;
        // 
        // _txtClock
        // 
        _txtClock.Enabled = false;
        _txtClock.Location = new Point(62, 9);
        _txtClock.Name = StringResolver.sen(-1292800963);
        _txtClock.Size = new Size(63, 20);
        _txtClock.TabIndex = 21;
        // 
        // _dtpTransaksi
        // 
        _dtpTransaksi.EditValue = null;
        _dtpTransaksi.Location = new Point(82, 32);
        _dtpTransaksi.Name = StringResolver.sen(-1292800576);
        _dtpTransaksi.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        _dtpTransaksi.Properties.ValidateOnEnterKey = true;
        _dtpTransaksi.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        _dtpTransaksi.Size = new Size(129, 20);
        _dtpTransaksi.TabIndex = 2;
        _dtpTransaksi.EditValueChanged += new EventHandler(_dtpTransaksi_EditValueChanged);
        _dtpTransaksi.Enter += new EventHandler(_dtpTransaksi_Enter);
        // 
        // _txtVoucher
        // 
        _txtVoucher.Location = new Point(82, 9);
        _txtVoucher.Name = StringResolver.sen(-1292800560);
        _txtVoucher.Properties.MaxLength = 46;
        _txtVoucher.Properties.ValidateOnEnterKey = true;
        _txtVoucher.Size = new Size(129, 20);
        _txtVoucher.TabIndex = 0;
        _txtVoucher.EditValueChanged += new EventHandler(_txtVoucher_EditValueChanged);
        _txtVoucher.Enter += new EventHandler(_txtVoucher_Enter);
        _txtVoucher.Leave += new EventHandler(_txtVoucher_Leave);
        // 
        // _gridControl1
        // 
        _gridControl1.Dock = DockStyle.Fill;
        _gridControl1.Location = new Point(0, 83);
        _gridControl1.MainView = _gridView1;
        _gridControl1.Name = StringResolver.sen(-1292807545);
        _gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { _repQty, _repUnit, _repCode, _repPrice, _repTotal, _repDate });
        _gridControl1.Size = new Size(649, 261);
        _gridControl1.TabIndex = 1;
        _gridControl1.ViewCollection.AddRange(new BaseView[] { _gridView1 });
        _gridControl1.Enter += new EventHandler(_gridControl1_Enter);
        _gridControl1.KeyDown += new KeyEventHandler(_gridControl1_KeyDown);
        _gridControl1.Leave += new EventHandler(_gridControl1_Leave);
        // 
        // _gridView1
        // 
        _gridView1.Columns.AddRange(new GridColumn[] {
            _colLineId, _colStatus, _colType, _colOffice, _colNo, _colCode, _colName, _colInfo1, _colRemark,
            _colInfo2, _colQty, _colUnit, _colPrice, _colTotal, _colCost, _colDate, _colNote });
        _gridView1.GridControl = _gridControl1;
        _gridView1.Name = StringResolver.sen(-1292807544);
        _gridView1.OptionsNavigation.AutoMoveRowFocus = false;
        _gridView1.OptionsNavigation.UseTabKey = false;
        _gridView1.OptionsSelection.MultiSelect = true;
        _gridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        _gridView1.OptionsView.ShowGroupPanel = false;
        _gridView1.CustomRowCellEdit += new CustomRowCellEditEventHandler(_gridView1_CustomRowCellEdit);
        _gridView1.PopupMenuShowing += new PopupMenuShowingEventHandler(_gridView1_PopupMenuShowing);
        _gridView1.SelectionChanged += new SelectionChangedEventHandler(_gridView1_SelectionChanged);
        _gridView1.InitNewRow += new InitNewRowEventHandler(_gridView1_InitNewRow);
        _gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(_gridView1_FocusedRowChanged);
        _gridView1.CellValueChanged += new CellValueChangedEventHandler(_gridView1_CellValueChanged);
        _gridView1.CellValueChanging += new CellValueChangedEventHandler(_gridView1_CellValueChanging);
        _gridView1.InvalidRowException += new InvalidRowExceptionEventHandler(_gridView1_InvalidRowException);
        _gridView1.ValidateRow += new ValidateRowEventHandler(_gridView1_ValidateRow);
        _gridView1.RowUpdated += new RowObjectEventHandler(_gridView1_RowUpdated);
        _gridView1.KeyDown += new KeyEventHandler(_gridView1_KeyDown);
        _gridView1.ValidatingEditor += new BaseContainerValidateEditorEventHandler(_gridView1_ValidatingEditor);
        // 
        // _colLineId
        // 
        _colLineId.Caption = StringResolver.sen(-1292794530);
        _colLineId.FieldName = StringResolver.sen(-1292813052);
        _colLineId.Name = StringResolver.sen(-1292794514);
        _colLineId.Width = 32;
        // 
        // _colStatus
        // 
        _colStatus.Caption = StringResolver.sen(-1292794500);
        _colStatus.FieldName = StringResolver.sen(-1292789343);
        _colStatus.Name = StringResolver.sen(-1292794609);
        _colStatus.Width = 30;
        // 
        // _colType
        // 
        _colType.Caption = StringResolver.sen(-1292658103);
        _colType.FieldName = StringResolver.sen(-1292658103);
        _colType.Name = StringResolver.sen(-1292191485);
        // 
        // _colOffice
        // 
        _colOffice.Caption = StringResolver.sen(-1292819850);
        _colOffice.FieldName = StringResolver.sen(-1292819850);
        _colOffice.Name = StringResolver.sen(-1292191469);
        // 
        // _colNo
        // 
        _colNo.AppearanceHeader.Options.UseTextOptions = true;
        _colNo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colNo.Caption = StringResolver.sen(-1292794593);
        _colNo.FieldName = StringResolver.sen(-1292803230);
        _colNo.Name = StringResolver.sen(-1292794588);
        _colNo.OptionsColumn.AllowEdit = false;
        _colNo.OptionsColumn.AllowFocus = false;
        _colNo.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colNo.OptionsColumn.ReadOnly = true;
        _colNo.OptionsFilter.AllowAutoFilter = false;
        _colNo.OptionsFilter.AllowFilter = false;
        _colNo.Visible = true;
        _colNo.VisibleIndex = 0;
        _colNo.Width = 20;
        // 
        // _colCode
        // 
        _colCode.AppearanceHeader.Options.UseTextOptions = true;
        _colCode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colCode.Caption = StringResolver.sen(-1292886590);
        _colCode.ColumnEdit = _repCode;
        _colCode.FieldName = StringResolver.sen(-1292764032);
        _colCode.Name = StringResolver.sen(-1292886574);
        _colCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colCode.OptionsFilter.AllowAutoFilter = false;
        _colCode.OptionsFilter.AllowFilter = false;
        _colCode.Visible = true;
        _colCode.VisibleIndex = 1;
        _colCode.Width = 63;
        // 
        // _repCode
        // 
        _repCode.AutoHeight = false;
        _repCode.Name = StringResolver.sen(-1292874846);
        // 
        // _colName
        // 
        _colName.AppearanceHeader.Options.UseTextOptions = true;
        _colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colName.Caption = StringResolver.sen(-1292807592);
        _colName.FieldName = StringResolver.sen(-1292782629);
        _colName.Name = StringResolver.sen(-1292792039);
        _colName.OptionsColumn.AllowEdit = false;
        _colName.OptionsColumn.AllowFocus = false;
        _colName.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colName.OptionsColumn.ReadOnly = true;
        _colName.OptionsFilter.AllowAutoFilter = false;
        _colName.OptionsFilter.AllowFilter = false;
        _colName.Visible = true;
        _colName.VisibleIndex = 2;
        _colName.Width = 139;
        // 
        // _colInfo1
        // 
        _colInfo1.AppearanceHeader.Options.UseTextOptions = true;
        _colInfo1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colInfo1.Caption = StringResolver.sen(-1292763991);
        _colInfo1.FieldName = StringResolver.sen(-1292764251);
        _colInfo1.Name = StringResolver.sen(-1292886533);
        _colInfo1.OptionsColumn.AllowEdit = false;
        _colInfo1.OptionsColumn.AllowFocus = false;
        _colInfo1.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colInfo1.OptionsFilter.AllowAutoFilter = false;
        _colInfo1.OptionsFilter.AllowFilter = false;
        _colInfo1.Visible = true;
        _colInfo1.VisibleIndex = 3;
        _colInfo1.Width = 46;
        // 
        // _colRemark
        // 
        _colRemark.AppearanceHeader.Options.UseTextOptions = true;
        _colRemark.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colRemark.Caption = StringResolver.sen(-1292801430);
        _colRemark.FieldName = StringResolver.sen(-1292219442);
        _colRemark.Name = StringResolver.sen(-1292718683);
        _colRemark.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colRemark.OptionsFilter.AllowAutoFilter = false;
        _colRemark.OptionsFilter.AllowFilter = false;
        _colRemark.Visible = true;
        _colRemark.VisibleIndex = 4;
        _colRemark.Width = 46;
        // 
        // _colInfo2
        // 
        _colInfo2.AppearanceHeader.Options.UseTextOptions = true;
        _colInfo2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colInfo2.Caption = StringResolver.sen(-1292801657);
        _colInfo2.FieldName = StringResolver.sen(-1292825454);
        _colInfo2.Name = StringResolver.sen(-1292886697);
        _colInfo2.OptionsColumn.AllowEdit = false;
        _colInfo2.OptionsColumn.AllowFocus = false;
        _colInfo2.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colInfo2.OptionsFilter.AllowAutoFilter = false;
        _colInfo2.OptionsFilter.AllowFilter = false;
        _colInfo2.Visible = true;
        _colInfo2.VisibleIndex = 5;
        _colInfo2.Width = 45;
        // 
        // _colQty
        // 
        _colQty.AppearanceHeader.Options.UseTextOptions = true;
        _colQty.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colQty.Caption = StringResolver.sen(-1292803198);
        _colQty.ColumnEdit = _repQty;
        _colQty.FieldName = StringResolver.sen(-1292803198);
        _colQty.Name = StringResolver.sen(-1292886647);
        _colQty.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colQty.OptionsFilter.AllowAutoFilter = false;
        _colQty.OptionsFilter.AllowFilter = false;
        _colQty.Visible = true;
        _colQty.VisibleIndex = 6;
        _colQty.Width = 48;
        // 
        // _repQty
        // 
        _repQty.AutoHeight = false;
        _repQty.Name = StringResolver.sen(-1292874832);
        // 
        // _colUnit
        // 
        _colUnit.AppearanceHeader.Options.UseTextOptions = true;
        _colUnit.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colUnit.Caption = StringResolver.sen(-1292763996);
        _colUnit.ColumnEdit = _repUnit;
        _colUnit.FieldName = StringResolver.sen(-1292763996);
        _colUnit.Name = StringResolver.sen(-1292886614);
        _colUnit.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colUnit.OptionsFilter.AllowAutoFilter = false;
        _colUnit.OptionsFilter.AllowFilter = false;
        _colUnit.Visible = true;
        _colUnit.VisibleIndex = 7;
        _colUnit.Width = 41;
        // 
        // _repUnit
        // 
        _repUnit.AutoHeight = false;
        _repUnit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        _repUnit.Name = StringResolver.sen(-1292874929);
        // 
        // _colPrice
        // 
        _colPrice.AppearanceHeader.Options.UseTextOptions = true;
        _colPrice.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colPrice.Caption = StringResolver.sen(-1292764141);
        _colPrice.ColumnEdit = _repPrice;
        _colPrice.FieldName = StringResolver.sen(-1292764141);
        _colPrice.Name = StringResolver.sen(-1292886599);
        _colPrice.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colPrice.OptionsFilter.AllowAutoFilter = false;
        _colPrice.OptionsFilter.AllowFilter = false;
        _colPrice.Visible = true;
        _colPrice.VisibleIndex = 8;
        _colPrice.Width = 70;
        // 
        // _repPrice
        // 
        _repPrice.AutoHeight = false;
        _repPrice.Name = StringResolver.sen(-1292874913);
        // 
        // _colTotal
        // 
        _colTotal.AppearanceHeader.Options.UseTextOptions = true;
        _colTotal.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colTotal.Caption = StringResolver.sen(-1292790349);
        _colTotal.ColumnEdit = _repTotal;
        _colTotal.FieldName = StringResolver.sen(-1292790349);
        _colTotal.Name = StringResolver.sen(-1292874968);
        _colTotal.OptionsColumn.AllowEdit = false;
        _colTotal.OptionsColumn.AllowFocus = false;
        _colTotal.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colTotal.OptionsColumn.ReadOnly = true;
        _colTotal.OptionsFilter.AllowAutoFilter = false;
        _colTotal.OptionsFilter.AllowFilter = false;
        _colTotal.Visible = true;
        _colTotal.VisibleIndex = 9;
        _colTotal.Width = 84;
        // 
        // _repTotal
        // 
        _repTotal.AutoHeight = false;
        _repTotal.Name = StringResolver.sen(-1291985153);
        // 
        // _colCost
        // 
        _colCost.Caption = StringResolver.sen(-1292196189);
        _colCost.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        _colCost.DisplayFormat.FormatType = FormatType.Numeric;
        _colCost.FieldName = StringResolver.sen(-1292202894);
        _colCost.Name = StringResolver.sen(-1292196162);
        _colCost.OptionsColumn.AllowEdit = false;
        _colCost.OptionsColumn.ReadOnly = true;
        // 
        // _pnlControl
        // 
        _pnlControl.BorderStyle = BorderStyles.NoBorder;
        _pnlControl.Controls.Add(_SBreport);
        _pnlControl.Controls.Add(_SBbaru);
        _pnlControl.Controls.Add(_SBdetail);
        _pnlControl.Controls.Add(_SBbatal);
        _pnlControl.Controls.Add(_pnlControlRight);
        _pnlControl.Controls.Add(_SBsimpan);
        _pnlControl.Dock = DockStyle.Bottom;
        _pnlControl.Location = new Point(0, 39);
        _pnlControl.Name = StringResolver.sen(-1292800529);
        _pnlControl.Size = new Size(775, 36);
        _pnlControl.TabIndex = 7;
        // 
        // _SBreport
        // 
        _SBreport.Image = (Image)resources.GetObject(StringResolver.sen(-1292196309));
        _SBreport.Location = new Point(367, 6);
        _SBreport.Name = StringResolver.sen(-1292195889);
        _SBreport.Size = new Size(117, 24);
        _SBreport.TabIndex = 6;
        _SBreport.Text = StringResolver.sen(-1292887546);
        _SBreport.Click += new EventHandler(_SBreport_Click);
        // 
        // _SBbaru
        // 
        _SBbaru.Image = (Image)resources.GetObject(StringResolver.sen(-1292800524));
        _SBbaru.Location = new Point(7, 6);
        _SBbaru.Name = StringResolver.sen(-1292800626);
        _SBbaru.Size = new Size(84, 24);
        _SBbaru.TabIndex = 0;
        _SBbaru.Text = StringResolver.sen(-1292800610);
        _SBbaru.Click += new EventHandler(_SBbaru_Click);
        _SBbaru.Enter += new EventHandler(_SBbaru_Enter);
        // 
        // _SBdetail
        // 
        _SBdetail.Image = (Image)resources.GetObject(StringResolver.sen(-1292806706));
        _SBdetail.Location = new Point(277, 6);
        _SBdetail.Name = StringResolver.sen(-1292806693);
        _SBdetail.Size = new Size(84, 24);
        _SBdetail.TabIndex = 3;
        _SBdetail.Text = StringResolver.sen(-1292806678);
        _SBdetail.Click += new EventHandler(_SBdetail_Click);
        _SBdetail.Enter += new EventHandler(_SBdetail_Enter);
        // 
        // _SBbatal
        // 
        _SBbatal.Image = (Image)resources.GetObject(StringResolver.sen(-1292820174));
        _SBbatal.Location = new Point(187, 6);
        _SBbatal.Name = StringResolver.sen(-1292825069);
        _SBbatal.Size = new Size(84, 24);
        _SBbatal.TabIndex = 2;
        _SBbatal.Text = StringResolver.sen(-1292816689);
        _SBbatal.Click += new EventHandler(_SBbatal_Click);
        _SBbatal.Enter += new EventHandler(_SBbatal_Enter);
        // 
        // _pnlControlRight
        // 
        _pnlControlRight.Controls.Add(_SBend);
        _pnlControlRight.Dock = DockStyle.Right;
        _pnlControlRight.Location = new Point(673, 0);
        _pnlControlRight.Name = StringResolver.sen(-1292800605);
        _pnlControlRight.Size = new Size(102, 36);
        _pnlControlRight.TabIndex = 5;
        // 
        // _SBend
        // 
        _SBend.Image = (Image)resources.GetObject(StringResolver.sen(-1292806658));
        _SBend.Location = new Point(12, 6);
        _SBend.Name = StringResolver.sen(-1292806773);
        _SBend.Size = new Size(84, 24);
        _SBend.TabIndex = 0;
        _SBend.Text = StringResolver.sen(-1292806758);
        _SBend.Click += new EventHandler(_SBend_Click);
        _SBend.Enter += new EventHandler(_SBend_Enter);
        // 
        // _SBsimpan
        // 
        _SBsimpan.Image = (Image)resources.GetObject(StringResolver.sen(-1292816685));
        _SBsimpan.Location = new Point(97, 6);
        _SBsimpan.Name = StringResolver.sen(-1292825510);
        _SBsimpan.Size = new Size(84, 24);
        _SBsimpan.TabIndex = 1;
        _SBsimpan.Text = StringResolver.sen(-1292825494);
        _SBsimpan.Click += new EventHandler(_SBsimpan_Click);
        _SBsimpan.Enter += new EventHandler(_SBsimpan_Enter);
        // 
        // _gridView2
        // 
        _gridView2.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        _gridView2.Name = StringResolver.sen(-1292800600);
        _gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
        _gridView2.OptionsView.ShowGroupPanel = false;
        // 
        // _gridView3
        // 
        _gridView3.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        _gridView3.Name = StringResolver.sen(-1292800690);
        _gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
        _gridView3.OptionsView.ShowGroupPanel = false;
        // 
        // _timer1
        // 
        _timer1.Enabled = true;
        _timer1.Interval = 1000;
        _timer1.Tick += new EventHandler(_timer1_Tick);
        // 
        // _pnlHorDown
        // 
        _pnlHorDown.Controls.Add(_pnlTotals);
        _pnlHorDown.Controls.Add(_pnlControl);
        _pnlHorDown.Controls.Add(_SBentry);
        _pnlHorDown.Controls.Add(_SBdeleteRow);
        _pnlHorDown.Dock = DockStyle.Bottom;
        _pnlHorDown.Location = new Point(0, 344);
        _pnlHorDown.Name = StringResolver.sen(-1292800674);
        _pnlHorDown.Size = new Size(775, 75);
        _pnlHorDown.TabIndex = 2;
        // 
        // _pnlTotals
        // 
        _pnlTotals.Controls.Add(_tbTotalQty);
        _pnlTotals.Controls.Add(_lblTotalQty);
        _pnlTotals.Controls.Add(_tbSubTot);
        _pnlTotals.Dock = DockStyle.Right;
        _pnlTotals.Location = new Point(277, 0);
        _pnlTotals.Name = StringResolver.sen(-1292794427);
        _pnlTotals.Size = new Size(498, 39);
        _pnlTotals.TabIndex = 6;
        // 
        // _tbTotalQty
        // 
        _tbTotalQty.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        _tbTotalQty.Enabled = false;
        _tbTotalQty.Location = new Point(285, 8);
        _tbTotalQty.Name = StringResolver.sen(-1292196849);
        _tbTotalQty.Properties.Appearance.Options.UseTextOptions = true;
        _tbTotalQty.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _tbTotalQty.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        _tbTotalQty.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        _tbTotalQty.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        _tbTotalQty.Properties.Mask.MaskType = MaskType.Numeric;
        _tbTotalQty.Size = new Size(76, 20);
        _tbTotalQty.TabIndex = 81;
        // 
        // _lblTotalQty
        // 
        _lblTotalQty.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblTotalQty.AutoSizeMode = LabelAutoSizeMode.None;
        _lblTotalQty.Location = new Point(217, 11);
        _lblTotalQty.Name = StringResolver.sen(-1292825574);
        _lblTotalQty.Size = new Size(62, 13);
        _lblTotalQty.TabIndex = 80;
        _lblTotalQty.Text = StringResolver.sen(-1292875342);
        // 
        // _tbSubTot
        // 
        _tbSubTot.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        _tbSubTot.Enabled = false;
        _tbSubTot.Location = new Point(367, 8);
        _tbSubTot.Name = StringResolver.sen(-1292191371);
        _tbSubTot.Properties.Appearance.Options.UseTextOptions = true;
        _tbSubTot.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _tbSubTot.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        _tbSubTot.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        _tbSubTot.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        _tbSubTot.Properties.Mask.MaskType = MaskType.Numeric;
        _tbSubTot.Size = new Size(125, 20);
        _tbSubTot.TabIndex = 7;
        // 
        // _Notes
        // 
        _Notes.Location = new Point(326, 9);
        _Notes.Name = StringResolver.sen(-1292794464);
        _Notes.Size = new Size(189, 20);
        _Notes.TabIndex = 4;
        _Notes.EditValueChanged += new EventHandler(_Notes_EditValueChanged);
        _Notes.Enter += new EventHandler(_Notes_Enter);
        // 
        // _lblNotes
        // 
        _lblNotes.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblNotes.AutoSizeMode = LabelAutoSizeMode.None;
        _lblNotes.Location = new Point(247, 12);
        _lblNotes.Name = StringResolver.sen(-1292806978);
        _lblNotes.Size = new Size(75, 13);
        _lblNotes.TabIndex = 60;
        _lblNotes.Text = StringResolver.sen(-1292800665);
        // 
        // _pnlInput
        // 
        _pnlInput.Controls.Add(_lblAccess);
        _pnlInput.Controls.Add(_gcAccess);
        _pnlInput.Controls.Add(_Notes);
        _pnlInput.Controls.Add(_lblNotes);
        _pnlInput.Controls.Add(_lblLocation);
        _pnlInput.Controls.Add(_cbGCType);
        _pnlInput.Controls.Add(_lblDate);
        _pnlInput.Controls.Add(_lblNumber);
        _pnlInput.Controls.Add(_pnlInfo);
        _pnlInput.Controls.Add(_txtVoucher);
        _pnlInput.Controls.Add(_dtpTransaksi);
        _pnlInput.Dock = DockStyle.Top;
        _pnlInput.Location = new Point(0, 0);
        _pnlInput.Name = StringResolver.sen(-1292806738);
        _pnlInput.Size = new Size(775, 83);
        _pnlInput.TabIndex = 0;
        // 
        // _lblAccess
        // 
        _lblAccess.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblAccess.AutoSizeMode = LabelAutoSizeMode.None;
        _lblAccess.Location = new Point(244, 35);
        _lblAccess.Name = StringResolver.sen(-1292825150);
        _lblAccess.Size = new Size(76, 13);
        _lblAccess.TabIndex = 69;
        _lblAccess.Text = StringResolver.sen(-1292783461);
        // 
        // _gcAccess
        // 
        _gcAccess.Location = new Point(326, 32);
        _gcAccess.Name = StringResolver.sen(-1292807163);
        _gcAccess.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        _gcAccess.Properties.NullText = string.Empty;
        _gcAccess.Size = new Size(126, 20);
        _gcAccess.TabIndex = 5;
        _gcAccess.EditValueChanged += new EventHandler(_gcAccess_EditValueChanged);
        _gcAccess.Enter += new EventHandler(_gcAccess_Enter);
        // 
        // _lblLocation
        // 
        _lblLocation.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblLocation.AutoSizeMode = LabelAutoSizeMode.None;
        _lblLocation.Location = new Point(15, 58);
        _lblLocation.Name = StringResolver.sen(-1292816436);
        _lblLocation.Size = new Size(63, 13);
        _lblLocation.TabIndex = 67;
        _lblLocation.Text = StringResolver.sen(-1292197158);
        // 
        // _cbGCType
        // 
        _cbGCType.Location = new Point(82, 55);
        _cbGCType.Name = StringResolver.sen(-1292796937);
        _cbGCType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        _cbGCType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        _cbGCType.Properties.ValidateOnEnterKey = true;
        _cbGCType.Size = new Size(129, 20);
        _cbGCType.TabIndex = 3;
        _cbGCType.SelectedIndexChanged += new EventHandler(_cbGCType_SelectedIndexChanged);
        // 
        // _lblDate
        // 
        _lblDate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblDate.AutoSizeMode = LabelAutoSizeMode.None;
        _lblDate.Location = new Point(4, 35);
        _lblDate.Name = StringResolver.sen(-1292801200);
        _lblDate.Size = new Size(76, 13);
        _lblDate.TabIndex = 56;
        _lblDate.Text = StringResolver.sen(-1292801172);
        // 
        // _lblNumber
        // 
        _lblNumber.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblNumber.AutoSizeMode = LabelAutoSizeMode.None;
        _lblNumber.Location = new Point(4, 12);
        _lblNumber.Name = StringResolver.sen(-1292816831);
        _lblNumber.Size = new Size(76, 13);
        _lblNumber.TabIndex = 55;
        _lblNumber.Text = StringResolver.sen(-1292801156);
        // 
        // _pnlInfo
        // 
        _pnlInfo.Controls.Add(_lblOffice);
        _pnlInfo.Controls.Add(_lblUser);
        _pnlInfo.Controls.Add(_lblTime);
        _pnlInfo.Controls.Add(_txtClock);
        _pnlInfo.Controls.Add(_txtUser);
        _pnlInfo.Controls.Add(_txtOffice);
        _pnlInfo.Dock = DockStyle.Right;
        _pnlInfo.Location = new Point(640, 0);
        _pnlInfo.Name = StringResolver.sen(-1292806814);
        _pnlInfo.Size = new Size(135, 83);
        _pnlInfo.TabIndex = 54;
        // 
        // _lblOffice
        // 
        _lblOffice.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblOffice.AutoSizeMode = LabelAutoSizeMode.None;
        _lblOffice.Location = new Point(9, 58);
        _lblOffice.Name = StringResolver.sen(-1292816746);
        _lblOffice.Size = new Size(47, 13);
        _lblOffice.TabIndex = 66;
        _lblOffice.Text = StringResolver.sen(-1292801271);
        // 
        // _lblUser
        // 
        _lblUser.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblUser.AutoSizeMode = LabelAutoSizeMode.None;
        _lblUser.Location = new Point(5, 35);
        _lblUser.Name = StringResolver.sen(-1292801253);
        _lblUser.Size = new Size(51, 13);
        _lblUser.TabIndex = 61;
        _lblUser.Text = StringResolver.sen(-1292801228);
        // 
        // _lblTime
        // 
        _lblTime.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblTime.AutoSizeMode = LabelAutoSizeMode.None;
        _lblTime.Location = new Point(5, 12);
        _lblTime.Name = StringResolver.sen(-1292801223);
        _lblTime.Size = new Size(51, 13);
        _lblTime.TabIndex = 60;
        _lblTime.Text = StringResolver.sen(-1292801838);
        // 
        // _pnlPicture
        // 
        _pnlPicture.Controls.Add(_lblPicture);
        _pnlPicture.Controls.Add(_picBox);
        _pnlPicture.Dock = DockStyle.Right;
        _pnlPicture.Location = new Point(649, 83);
        _pnlPicture.Name = StringResolver.sen(-1292655636);
        _pnlPicture.Size = new Size(126, 261);
        _pnlPicture.TabIndex = 9;
        // 
        // _lblPicture
        // 
        _lblPicture.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        _lblPicture.Location = new Point(10, 116);
        _lblPicture.Name = StringResolver.sen(-1292201176);
        _lblPicture.Size = new Size(4, 13);
        _lblPicture.TabIndex = 37;
        _lblPicture.Text = StringResolver.sen(-1292815795);
        // 
        // _repDate
        // 
        _repDate.AutoHeight = false;
        _repDate.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        _repDate.Name = StringResolver.sen(-1292196251);
        _repDate.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        // 
        // _colDate
        // 
        _colDate.AppearanceCell.Options.UseTextOptions = true;
        _colDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        _colDate.AppearanceHeader.Options.UseTextOptions = true;
        _colDate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colDate.Caption = StringResolver.sen(-1292744750);
        _colDate.ColumnEdit = _repDate;
        _colDate.FieldName = StringResolver.sen(-1292744732);
        _colDate.Name = StringResolver.sen(-1292196266);
        _colDate.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colDate.OptionsFilter.AllowAutoFilter = false;
        _colDate.OptionsFilter.AllowFilter = false;
        _colDate.Visible = true;
        _colDate.VisibleIndex = 10;
        // 
        // _colNote
        // 
        _colNote.AppearanceHeader.Options.UseTextOptions = true;
        _colNote.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        _colNote.Caption = StringResolver.sen(-1292744727);
        _colNote.FieldName = StringResolver.sen(-1292660283);
        _colNote.Name = StringResolver.sen(-1292196233);
        _colNote.OptionsColumn.AllowSort = DefaultBoolean.False;
        _colNote.OptionsFilter.AllowAutoFilter = false;
        _colNote.OptionsFilter.AllowFilter = false;
        _colNote.Visible = true;
        _colNote.VisibleIndex = 11;
        // 
        // DocumentEditForm3
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(775, 419);
        Controls.Add(_gridControl1);
        Controls.Add(_pnlPicture);
        Controls.Add(_pnlInput);
        Controls.Add(_pnlHorDown);
        Icon = (Icon)resources.GetObject(StringResolver.sen(-1292825111));
        KeyPreview = true;
        Name = StringResolver.sen(-1291985272);
        Text = StringResolver.sen(-1292608941);
        FormClosing += new FormClosingEventHandler(_DocumentEditForm3_FormClosing);
        Load += new EventHandler(_DocumentEditForm3_Load);
        KeyDown += new KeyEventHandler(_DocumentEditForm3_KeyDown);
        ((ISupportInitialize)_txtOffice.Properties).EndInit();
        ((ISupportInitialize)_picBox.Properties).EndInit();
        ((ISupportInitialize)_txtUser.Properties).EndInit();
        ((ISupportInitialize)_txtClock.Properties).EndInit();
        ((ISupportInitialize)_dtpTransaksi.Properties.VistaTimeProperties).EndInit();
        ((ISupportInitialize)_dtpTransaksi.Properties).EndInit();
        ((ISupportInitialize)_txtVoucher.Properties).EndInit();
        ((ISupportInitialize)_gridControl1).EndInit();
        ((ISupportInitialize)_gridView1).EndInit();
        ((ISupportInitialize)_repCode).EndInit();
        ((ISupportInitialize)_repQty).EndInit();
        ((ISupportInitialize)_repUnit).EndInit();
        ((ISupportInitialize)_repPrice).EndInit();
        ((ISupportInitialize)_repTotal).EndInit();
        ((ISupportInitialize)_pnlControl).EndInit();
        _pnlControl.ResumeLayout(false);
        _pnlControlRight.ResumeLayout(false);
        ((ISupportInitialize)_gridView2).EndInit();
        ((ISupportInitialize)_gridView3).EndInit();
        _pnlHorDown.ResumeLayout(false);
        _pnlTotals.ResumeLayout(false);
        ((ISupportInitialize)_tbTotalQty.Properties).EndInit();
        ((ISupportInitialize)_tbSubTot.Properties).EndInit();
        ((ISupportInitialize)_Notes.Properties).EndInit();
        _pnlInput.ResumeLayout(false);
        ((ISupportInitialize)_gcAccess.Properties).EndInit();
        ((ISupportInitialize)_cbGCType.Properties).EndInit();
        _pnlInfo.ResumeLayout(false);
        _pnlPicture.ResumeLayout(false);
        _pnlPicture.PerformLayout();
        ((ISupportInitialize)_repDate.VistaTimeProperties).EndInit();
        ((ISupportInitialize)_repDate).EndInit();
        ResumeLayout(false);
    }
}
