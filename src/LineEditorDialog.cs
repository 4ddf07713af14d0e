/*
 * Edits the line rows of one note, matched by _noNota, in three grids: a main detail grid and two
 * secondary grids, each fed from rows of the caller's table chosen by a grid-type column. The
 * constructor builds three table schemas, moves the matching rows out of the caller's table into
 * working and snapshot copies, and takes backup and edit copies of two further caller tables. Cell
 * and row events keep items, row keys, amounts and the net total current, and can open entry
 * dialogs that receive the edit copies. A save close imports the working rows and edit copies
 * back, and any other close imports the snapshots and backups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Modal editor whose whole state lives in the paired tables below; the public accessors let the
/// caller put totals and lock state into the form and read them back.
/// </summary>
public sealed class LineEditorDialog : DevExpress.XtraEditors.XtraForm
{
    #region Private Fields

    #region Business Layer Data

    private DataAccess _rst;
    private ComboBinder _mtbm;
    private PriceCalculator _msbm;
    private DetailSource _sk;
    /// <summary>
    /// Holds the last item found by a ValidatingEditor handler, so the CellValueChanged handler of
    /// the same grid, which runs next, can fill the rest of the row. One instance serves all three
    /// grids.
    /// </summary>
    private DataAccess2 _itemInfo = new DataAccess2();

    /// <summary>
    /// Caller's line table. LoadingData moves this note's rows out of it, and FormClosing imports
    /// either the working rows or the snapshots back in, so the caller ends with one set of rows
    /// for the note.
    /// </summary>
    private DataTable _ptb;
    /// <summary>
    /// Working tables bound to the grids: _tb for the detail grid, _tb2 for the second grid, _tb4
    /// for the third. Every grid edit changes these directly.
    /// </summary>
    private DataTable _tb;
    /// <summary>
    /// Snapshots of the rows as loaded, _tb1 for _tb, _tb3 for _tb2 and _tb5 for _tb4.
    /// RestoreTableData imports them when the dialog closes without saving.
    /// </summary>
    private DataTable _tb1;
    private DataTable _tb2;
    private DataTable _tb3;
    private DataTable _tb4;
    private DataTable _tb5;
    /// <summary>
    /// Second caller table. CopyCoaTable takes _ptb2_backup (state at open) and _ptb2_edit (the
    /// copy handed to entry dialogs and pruned by deletes) and then empties _ptb2; one of the two
    /// copies is imported back on close.
    /// </summary>
    private DataTable _ptb2;
    private DataTable _ptb2_backup;
    private DataTable _ptb2_edit;
    /// <summary>
    /// Third caller table, handled like _ptb2. Its edit copy goes only to DetailForm2 and to the
    /// detail delete button.
    /// </summary>
    private DataTable _ptb3;
    private DataTable _ptb3_backup;
    private DataTable _ptb3_edit;

    #endregion

    private string _SaramTipe = string.Empty;
    private string _noNota = string.Empty;
    private string _kd_pel = string.Empty;
    private string _kd_gudang = string.Empty;
    private string _jenisHarga = string.Empty;
    private decimal _nilaiAcuan;
    /// <summary>
    /// Multiplier that starts at one. CheckQuantities and the detail button both multiply
    /// quantities by it.
    /// </summary>
    private decimal _kurs = decimal.One;
    private string _kode = string.Empty;
    /// <summary>
    /// When set, StyleFormControl makes all three grids non-editable and disables every action
    /// button, OK included.
    /// </summary>
    private bool _readOnly;

    /// <summary>
    /// True from InitNewRow on a new-item row until the end of ValidateRow. One flag serves all
    /// three grids. While it is false, ValidatingEditor refuses code edits and ValidateRow opens no
    /// entry dialog.
    /// </summary>
    private bool _rowNewEdit;
    /// <summary>
    /// Visibility of the detail button. The value is stored so that Load can reapply it when the
    /// form is shown.
    /// </summary>
    private bool _readLamaSama = true;
    /// <summary>
    /// Text handed to DetailForm2.SetSearchText. It is set through SetReportTitle.
    /// </summary>
    private string _formBatalFjl = string.Empty;

    /// <summary>
    /// _totalAkhir and _nilai_ppn mirror the two total boxes. The Read methods refresh them from
    /// the controls, so the values the user sees are the ones returned.
    /// </summary>
    private decimal _totalAkhir;
    private decimal _nilai_ppn;
    /// <summary>
    /// Lock state of the grand total box and the detail price column. IsLocked reads it back from
    /// the control.
    /// </summary>
    private bool _ppn_read;

    /// <summary>
    /// Set by every CellValueChanged handler. Grid Leave and SelectionChanged handlers then run
    /// SummarizeJumlah once more and clear it.
    /// </summary>
    private bool _multiQty;

    /// <summary>
    /// How the form is closing. FormClosing saves only when this equals ResultCode.save and
    /// restores on any other value.
    /// </summary>
    private ResultCode _tutupType;
    /// <summary>
    /// Highest number extracted from the loaded row keys. Each new row increments it and puts it at
    /// the end of its generated key, so keys made in one session keep distinct counters even if two
    /// are made within the same tick.
    /// </summary>
    private int _maxNoUrutDetail;

    #endregion

    #region Main Screen Controls

    private System.ComponentModel.IContainer components;

    #region Detail Grid

    private DevExpress.XtraGrid.GridControl gridControlDetailPembelian;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetailPembelian;
    private DevExpress.XtraGrid.Columns.GridColumn colNoUrut;
    private DevExpress.XtraGrid.Columns.GridColumn colNoTransaksi;
    private DevExpress.XtraGrid.Columns.GridColumn colJenis;
    private DevExpress.XtraGrid.Columns.GridColumn colKategori;
    private DevExpress.XtraGrid.Columns.GridColumn colStatus;
    private DevExpress.XtraGrid.Columns.GridColumn colKD_GDG;
    private DevExpress.XtraGrid.Columns.GridColumn colKD_PRD;
    private DevExpress.XtraGrid.Columns.GridColumn colNamaBarang;
    private DevExpress.XtraGrid.Columns.GridColumn colQTY;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_DecimalMask;
    private DevExpress.XtraGrid.Columns.GridColumn colSatuan;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Satuan;
    private DevExpress.XtraGrid.Columns.GridColumn colHarga;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Harga;
    private DevExpress.XtraGrid.Columns.GridColumn colJumlah;
    private DevExpress.XtraGrid.Columns.GridColumn colTipeGrid;
    private DevExpress.XtraGrid.Columns.GridColumn colKodeKasir;
    private DevExpress.XtraGrid.Columns.GridColumn colKonversi;

    private DevExpress.XtraEditors.SimpleButton simpleButton_Hapus;
    private DevExpress.XtraEditors.SimpleButton simpleButton_Detail;

    private DevExpress.XtraEditors.LabelControl labelControl_Ref;
    private DevExpress.XtraEditors.TextEdit textEdit_ref;

    private DevExpress.XtraEditors.TextEdit textEdit_Harga_Net;
    private DevExpress.XtraEditors.LabelControl labelControl_subTotal;
    private DevExpress.XtraEditors.TextEdit textEdit_GrandTotal;
    private DevExpress.XtraEditors.LabelControl labelControl2_GT;

    #endregion

    #region Coa Grid

    private DevExpress.XtraGrid.GridControl gridControl_Detail_Coa;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView_Detail_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colNo_Urut;
    private DevExpress.XtraGrid.Columns.GridColumn colNoTransaksi_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colJenis_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colKategori_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colStatus_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colGudang_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colKD_AC;
    private DevExpress.XtraGrid.Columns.GridColumn colNAMA_AC;
    private DevExpress.XtraGrid.Columns.GridColumn colQty_Coa;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditQtyCoa;
    private DevExpress.XtraGrid.Columns.GridColumn colSatuan_Coa;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxSatuanCoa;
    private DevExpress.XtraGrid.Columns.GridColumn colHarga_Coa;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditHargaCoa;
    private DevExpress.XtraGrid.Columns.GridColumn colJumlah_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colTipeGrid_Coa;
    private DevExpress.XtraGrid.Columns.GridColumn colKodeKasir_Coa;

    #endregion

    #region PPN Grid

    private DevExpress.XtraGrid.GridControl gridControlPPN;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewPPN;
    private DevExpress.XtraGrid.Columns.GridColumn colNoUrut_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colNoTransaksi_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colJenis_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colKategori_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colStatus_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colGudang_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colID_Type;
    private DevExpress.XtraGrid.Columns.GridColumn colNama_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colQty_PPN;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditQtyPPN;
    private DevExpress.XtraGrid.Columns.GridColumn colSatuan_PPN;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxSatuanPPN;
    private DevExpress.XtraGrid.Columns.GridColumn colHarga_PPN;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditHargaPPN;
    private DevExpress.XtraGrid.Columns.GridColumn colJumlah_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colTipeGrid_PPN;
    private DevExpress.XtraGrid.Columns.GridColumn colKodeKasir_PPN;

    private DevExpress.XtraEditors.SimpleButton simpleButton_Delete_Coa;
    private DevExpress.XtraEditors.SimpleButton simpleButton_DeletePPN;

    #endregion

    #region Group Buttons & Layout

    private DevExpress.XtraEditors.SimpleButton simpleOK;
    private DevExpress.XtraEditors.SimpleButton simpleExit;

    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;

    private DevExpress.XtraLayout.EmptySpaceItem emptyUraianBarang;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

    #endregion

    #endregion

    #region Public Constructor

    /// <summary>
    /// Takes the three caller tables the dialog edits in place, plus the note number, warehouse,
    /// reference, type and pricing values that new rows and lookups use. The order of the body
    /// matters. Fields read by StyleFormControl are set before it runs. The schemas exist before
    /// LoadingData imports into them. The two copy steps come last, after the grids are bound.
    /// </summary>
    public LineEditorDialog(DataTable pssldet, DataTable pssldet_coa, DataTable pssldet_ppn,
       string nonota, string kdGudang, string refNo, string tipe, string idpel,
       string jenisHarga, decimal nilaiAcuan, decimal kurs, string kode, bool readOnly = false)
    {
        this.InitializeComponent();

        this._rst = new DataAccess(AppContext.CurrentUser);

        this._ptb = pssldet;
        this._ptb2 = pssldet_coa;
        this._ptb3 = pssldet_ppn;

        this._noNota = nonota;
        this._SaramTipe = tipe;
        // The reference is shown read-only and is also passed to every DetailForm2 the dialog
        // opens.
        this.textEdit_ref.EditValue = refNo;
        this._kd_pel = idpel;
        this._kd_gudang = kdGudang;
        this._nilaiAcuan = nilaiAcuan;
        this._kurs = kurs;
        this._jenisHarga = jenisHarga;
        this._kode = kode;
        this._readOnly = readOnly;

        this._mtbm = new ComboBinder(AppContext.CurrentUser);
        this._msbm = new PriceCalculator(AppContext.CurrentUser);
        this._sk = new DetailSource(AppContext.CurrentUser);

        this.StyleFormControl();
        // Each key builds one grid's working and snapshot tables. The same three keys also serve
        // as grid-type values in the rows and as names in setRowEditGrid.
        this.GridViewConstruct(StringResolver.Resolve(-1292817345));
        this.GridViewConstruct(StringResolver.Resolve(-1292657589));
        this.GridViewConstruct(StringResolver.Resolve(-1292657583));
        // Needs the schemas built above. It also binds the grids and sets the first net total.
        this.LoadingData();
        // Runs after loading and empties _ptb2 and _ptb3, so the close-time import adds back
        // exactly one full copy of each without duplicating rows.
        this.CopyCoaTable();
        this.CopyPPNTable();
    }

    #endregion

    #region Public Accessors

    /// <summary>
    /// Reads the net total box directly, so it returns the sum that SummarizeJumlah last wrote or
    /// the value SetTotal placed there. Convert.ToDecimal turns a null EditValue into zero.
    /// </summary>
    public decimal ReadTotal()
    {
        return Convert.ToDecimal(this.textEdit_Harga_Net.EditValue);
    }

    /// <summary>
    /// Stores the flag as well as applying it, because Load reapplies the stored value when the
    /// form is shown.
    /// </summary>
    public void SetAddRowButtonVisible(bool o)
    {
        this._readLamaSama = o;
        this.simpleButton_Detail.Visible = this._readLamaSama;
    }

    /// <summary>
    /// Writes the grand total box. Nothing in this class recomputes that box, so it keeps whatever
    /// the caller or the user puts there.
    /// </summary>
    public void SetSecondaryTotal(decimal value)
    {
        this._nilai_ppn = value;
        this.textEdit_GrandTotal.EditValue = this._nilai_ppn;
    }

    /// <summary>
    /// Refreshes _nilai_ppn from the box before returning, so an edit the user made in the box is
    /// what gets reported.
    /// </summary>
    public decimal ReadSecondaryTotal()
    {
        this._nilai_ppn = Convert.ToDecimal(this.textEdit_GrandTotal.EditValue);
        return this._nilai_ppn;
    }

    /// <summary>
    /// The value lasts only until the next SummarizeJumlah run. Any cell change, row update,
    /// delete, grid leave or selection change with a pending recount triggers one.
    /// </summary>
    public void SetTotal(decimal value)
    {
        this._totalAkhir = value;
        this.textEdit_Harga_Net.EditValue = this._totalAkhir;
    }

    public decimal ReadTotalValue()
    {
        this._totalAkhir = Convert.ToDecimal(this.textEdit_Harga_Net.EditValue);
        return this._totalAkhir;
    }

    /// <summary>
    /// Locks the grand total box and the detail grid's price column. The price columns of the
    /// second and third grids stay editable.
    /// </summary>
    public void SetLocked(bool value)
    {
        this._ppn_read = value;
        this.textEdit_GrandTotal.Properties.ReadOnly = this._ppn_read;
        this.colHarga.OptionsColumn.ReadOnly = this._ppn_read;
    }

    /// <summary>
    /// Treats the control's state as the truth and resyncs the field from it.
    /// </summary>
    public bool IsLocked()
    {
        this._ppn_read = this.textEdit_GrandTotal.Properties.ReadOnly;
        return this._ppn_read;
    }

    /// <summary>
    /// Only stores the text. It takes effect when a DetailForm2 is opened from ValidateRow or the
    /// detail button.
    /// </summary>
    public void SetReportTitle(string m)
    {
        this._formBatalFjl = m;
    }

    #endregion

    #region Initializing & Loading Controls

    /// <summary>
    /// Applies number formats and adapts the layout to _SaramTipe, the access mode and the
    /// read-only flag. It must run after the constructor has set those fields.
    /// </summary>
    private void StyleFormControl()
    {
        // Quantity editors and price editors get different repository styles, and the same pair is
        // applied to the editors of each of the three grids.
        DataHelper.InitializeReposOrderText(this.repositoryItemTextEdit_DecimalMask);
        DataHelper.InitializeReposStyles_Pengurang(this.repositoryItemTextEdit_Harga);
        DataHelper.InitializeReposOrderText(this.repositoryItemTextEditQtyCoa);
        DataHelper.InitializeReposStyles_Pengurang(this.repositoryItemTextEditHargaCoa);
        DataHelper.InitializeReposOrderText(this.repositoryItemTextEditQtyPPN);
        DataHelper.InitializeReposStyles_Pengurang(this.repositoryItemTextEditHargaPPN);

        DataHelper.InitializeColNumbering(this.colQTY);
        DataHelper.InitializeColCurrency(this.colHarga);
        DataHelper.InitializeColCurrency(this.colJumlah);
        DataHelper.InitializeColNumbering(this.colQty_Coa);
        DataHelper.InitializeColCurrency(this.colHarga_Coa);
        DataHelper.InitializeColCurrency(this.colJumlah_Coa);
        DataHelper.InitializeColNumbering(this.colQty_PPN);
        DataHelper.InitializeColCurrency(this.colHarga_PPN);
        DataHelper.InitializeColCurrency(this.colJumlah_PPN);

        DataHelper.InitializeTextCurrency(this.textEdit_Harga_Net, true);

        // For this type value every price and amount column and the grand total are hidden.
        // Quantities and units stay visible.
        if (this._SaramTipe.Equals(StringResolver.Resolve(-1292813401)))
        {
            this.colHarga.Visible = false;
            this.colJumlah.Visible = false;
            this.colHarga_Coa.Visible = false;
            this.colJumlah_Coa.Visible = false;
            this.colHarga_PPN.Visible = false;
            this.colJumlah_PPN.Visible = false;
            this.labelControl2_GT.Visible = false;
            this.textEdit_GrandTotal.Visible = false;
        }
        else if (this._SaramTipe.Equals(StringResolver.Resolve(-1292609139)) || this._SaramTipe.Equals(StringResolver.Resolve(-1292816034)))
        {
            // For either of these two type values only the grand total label and box are hidden.
            this.labelControl2_GT.Visible = false;
            this.textEdit_GrandTotal.Visible = false;
        }

        // Starts with no recount pending.
        this._multiQty = false;

        // In the lite mode only the first split panel shows, which hides both secondary grids.
        // Their tables are still loaded and are still saved or restored on close.
        if (AppSettings.Mode == AccessMode.bearBullLite)
        {
            this.splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
            this.splitContainerControl2.Visible = false;
        }

        // Read-only also disables OK, so every close takes the non-save path and restores the
        // loaded rows.
        if (this._readOnly)
        {
            this.gridViewDetailPembelian.OptionsBehavior.Editable = false;
            this.gridView_Detail_Coa.OptionsBehavior.Editable = false;
            this.gridViewPPN.OptionsBehavior.Editable = false;
            this.simpleButton_Hapus.Enabled = false;
            this.simpleButton_Delete_Coa.Enabled = false;
            this.simpleButton_DeletePPN.Enabled = false;
            this.simpleButton_Detail.Enabled = false;
            this.simpleOK.Enabled = false;
        }
    }

    /// <summary>
    /// Enables/disables focus on the editable columns of one grid
    /// </summary>
    /// <param name="enableAccess">True = enable | False = disable</param>
    /// <param name="_name">Grid name</param>
    private void setRowEditGrid(bool enableAccess, string _name)
    {
        // The name is compared with the keys passed to GridViewConstruct, and an unknown name
        // changes nothing. Only focus is toggled. While it is false the quantity, unit and price
        // cells cannot take focus, which keeps the user on the code cell of a new row until
        // ValidateRow turns it back on.
        if (_name.Equals(StringResolver.Resolve(-1292817345)))
        {
            this.colQTY.OptionsColumn.AllowFocus = enableAccess;
            this.colSatuan.OptionsColumn.AllowFocus = enableAccess;
            this.colHarga.OptionsColumn.AllowFocus = enableAccess;

            return;
        }

        if (_name.Equals(StringResolver.Resolve(-1292657589)))
        {
            this.colQty_Coa.OptionsColumn.AllowFocus = enableAccess;
            this.colSatuan_Coa.OptionsColumn.AllowFocus = enableAccess;
            this.colHarga_Coa.OptionsColumn.AllowFocus = enableAccess;

            return;
        }

        if (_name.Equals(StringResolver.Resolve(-1292657583)))
        {
            this.colQty_PPN.OptionsColumn.AllowFocus = enableAccess;
            this.colSatuan_PPN.OptionsColumn.AllowFocus = enableAccess;
            this.colHarga_PPN.OptionsColumn.AllowFocus = enableAccess;
        }
    }

    #endregion

    #region Business Layer Structure Table

    /// <summary>
    /// DataTable.Copy copies schema and rows, so the backup and the edit copy are independent of
    /// each other and of _ptb2. Clearing _ptb2 afterwards lets the close-time import rebuild it
    /// from just one of the two copies.
    /// </summary>
    private void CopyCoaTable()
    {
        this._ptb2_backup = this._ptb2.Copy();
        this._ptb2_edit = this._ptb2.Copy();
        this._ptb2.Clear();
    }

    /// <summary>
    /// Same split for the third caller table: an untouched backup, an edit copy for DetailForm2 and
    /// the detail delete, and an emptied original.
    /// </summary>
    private void CopyPPNTable()
    {
        this._ptb3_backup = this._ptb3.Copy();
        this._ptb3_edit = this._ptb3.Copy();
        this._ptb3.Clear();
    }

    /// <summary>
    /// Builds table structure
    /// </summary>
    /// <param name="name">Named table, based on grid</param>
    private void GridViewConstruct(string name)
    {
        // Each branch builds one working table with a fixed column list. Only the detail table
        // gets the final decimal column, which the detail handlers read as the unit conversion.
        // Column names must match the caller's tables, because ImportRow copies values by column
        // name and ignores columns the target lacks.
        if (name.Equals(StringResolver.Resolve(-1292817345)))
        {
            this._tb = null;
            this._tb = new DataTable(StringResolver.Resolve(-1292060129));
            this._tb.Columns.Add(StringResolver.Resolve(-1292813052));
            this._tb.Columns.Add(StringResolver.Resolve(-1292233167));
            this._tb.Columns.Add(StringResolver.Resolve(-1292658103));
            this._tb.Columns.Add(StringResolver.Resolve(-1292789343));
            this._tb.Columns.Add(StringResolver.Resolve(-1292005421));
            this._tb.Columns.Add(StringResolver.Resolve(-1292819850));
            this._tb.Columns.Add(StringResolver.Resolve(-1292764032));
            this._tb.Columns.Add(StringResolver.Resolve(-1292658218));
            this._tb.Columns.Add(StringResolver.Resolve(-1292782629));
            // Quantity, price and amount are typed decimal, so the grids edit them as numbers and
            // SummarizeJumlah can add the amounts.
            this._tb.Columns.Add(StringResolver.Resolve(-1292803198), typeof(decimal));
            this._tb.Columns.Add(StringResolver.Resolve(-1292763996));
            this._tb.Columns.Add(StringResolver.Resolve(-1292764141), typeof(decimal));
            this._tb.Columns.Add(StringResolver.Resolve(-1292790349), typeof(decimal));
            this._tb.Columns.Add(StringResolver.Resolve(-1292801657));
            this._tb.Columns.Add(StringResolver.Resolve(-1292202894), typeof(decimal));
            // Copying while the table is still empty gives the snapshot the same schema and no
            // rows. LoadingData then fills both tables side by side.
            this._tb1 = this._tb.Copy();
            return;
        }

        if (name.Equals(StringResolver.Resolve(-1292657589)))
        {
            this._tb2 = null;
            this._tb2 = new DataTable(StringResolver.Resolve(-1292060129));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292813052));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292233167));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292658103));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292789343));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292005421));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292819850));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292764032));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292658218));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292782629));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292803198), typeof(decimal));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292763996));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292764141), typeof(decimal));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292790349), typeof(decimal));
            this._tb2.Columns.Add(StringResolver.Resolve(-1292801657));
            // The snapshot of the second grid's table, empty until LoadingData imports into it.
            this._tb3 = this._tb2.Copy();
            return;
        }

        if (name.Equals(StringResolver.Resolve(-1292657583)))
        {
            this._tb4 = null;
            this._tb4 = new DataTable(StringResolver.Resolve(-1292060129));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292813052));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292233167));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292658103));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292789343));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292005421));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292819850));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292764032));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292658218));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292782629));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292803198), typeof(decimal));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292763996));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292764141), typeof(decimal));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292790349), typeof(decimal));
            this._tb4.Columns.Add(StringResolver.Resolve(-1292801657));
            // The snapshot of the third grid's table, empty until LoadingData imports into it.
            this._tb5 = this._tb4.Copy();
        }
    }

    /// <summary>
    /// Sorts the caller's rows for _noNota into the three grids by their grid-type value, importing
    /// each row into both its working table and its snapshot. The matching rows are then removed
    /// from _ptb, so that the close-time import of either set leaves no duplicates. Rows of other
    /// notes are not touched.
    /// </summary>
    private void LoadingData()
    {
        int communicationCount = 0, no_urut = 0;
        List<DataRow> imported = new List<DataRow>();

        for (int i = 0; i < this._ptb.Rows.Count; i++)
        {
            DataRow drRow = this._ptb.Rows[i];

            // Only rows of this note are taken. The comparison is an exact, case-sensitive string
            // match.
            if (DataHelper.ToText(drRow[StringResolver.Resolve(-1292233167)]).Equals(this._noNota))
            {
                if (DataHelper.ToText(drRow[StringResolver.Resolve(-1292801657)]).Equals(StringResolver.Resolve(-1292817345)))
                {
                    // The number extracted from the row key is tracked as the highest seen, so
                    // keys generated later carry a larger counter than any loaded row.
                    no_urut = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(drRow[StringResolver.Resolve(-1292813052)])));

                    // Importing into both tables gives the working row and the snapshot row the
                    // same values but separate identities, so grid edits never reach the snapshot.
                    this._tb.ImportRow(drRow);
                    this._tb1.ImportRow(drRow);
                    imported.Add(drRow);

                    communicationCount++;

                    if (no_urut > this._maxNoUrutDetail)
                        this._maxNoUrutDetail = no_urut;
                }
                else if (DataHelper.ToText(drRow[StringResolver.Resolve(-1292801657)]).Equals(StringResolver.Resolve(-1292657589)))
                {
                    no_urut = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(drRow[StringResolver.Resolve(-1292813052)])));

                    this._tb2.ImportRow(drRow);
                    this._tb3.ImportRow(drRow);
                    imported.Add(drRow);

                    communicationCount++;

                    if (no_urut > this._maxNoUrutDetail)
                        this._maxNoUrutDetail = no_urut;
                }
                else if (DataHelper.ToText(drRow[StringResolver.Resolve(-1292801657)]).Equals(StringResolver.Resolve(-1292657583)))
                {
                    no_urut = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(drRow[StringResolver.Resolve(-1292813052)])));

                    this._tb4.ImportRow(drRow);
                    this._tb5.ImportRow(drRow);
                    imported.Add(drRow);

                    communicationCount++;

                    if (no_urut > this._maxNoUrutDetail)
                        this._maxNoUrutDetail = no_urut;
                }
            }
        }

        // Each call removes one imported row, so the loop runs exactly as many times as
        // rows were imported. A row whose grid type matches none of the three is not counted and
        // stays in the source.
        for (int i = 0; i < communicationCount; i++)
            this._ptb.Rows.Remove(imported[i]);

        // Binding after the import makes each grid show the loaded rows. From here on, grid edits
        // go straight into _tb, _tb2 and _tb4.
        this.gridControlDetailPembelian.DataSource = this._tb;
        this.gridControl_Detail_Coa.DataSource = this._tb2;
        this.gridControlPPN.DataSource = this._tb4;

        // Gives the net total box its first value from the loaded amounts.
        this.SummarizeJumlah();
    }

    /// <summary>
    /// Writes the edited rows back to the source tables
    /// </summary>
    private void OnSaveTableData()
    {
        // Runs on a save close. Rows are appended to _ptb in grid order, detail first, then the
        // second and the third grid, so their positions can differ from where LoadingData found
        // them.
        if ((this._tb == null) && (this._tb2 == null) && (this._tb4 == null))
            return;

        foreach (DataRow dr in this._tb.Rows)
            this._ptb.ImportRow(dr);
        foreach (DataRow dr in this._tb2.Rows)
            this._ptb.ImportRow(dr);
        foreach (DataRow dr in this._tb4.Rows)
            this._ptb.ImportRow(dr);
        // _ptb2 and _ptb3 were emptied at construction, so this refills them with whatever the
        // edit copies now hold, without the entries removed by the detail delete button.
        foreach (DataRow dr in this._ptb2_edit.Rows)
            this._ptb2.ImportRow(dr);
        foreach (DataRow dr in this._ptb3_edit.Rows)
            this._ptb3.ImportRow(dr);
    }

    /// <summary>
    /// Writes the original rows back to the source tables
    /// </summary>
    private void RestoreTableData()
    {
        // Runs on any close that is not a save. It puts back the rows as loaded, the snapshots
        // into _ptb and the backups into _ptb2 and _ptb3, so grid edits and changes to the edit
        // copies are all dropped.
        if ((this._tb1 == null) && (this._tb3 == null) && (this._tb5 == null))
            return;

        foreach (DataRow dr in this._tb1.Rows)
            this._ptb.ImportRow(dr);
        foreach (DataRow dr in this._tb3.Rows)
            this._ptb.ImportRow(dr);
        foreach (DataRow dr in this._tb5.Rows)
            this._ptb.ImportRow(dr);
        foreach (DataRow dr in this._ptb2_backup.Rows)
            this._ptb2.ImportRow(dr);
        foreach (DataRow dr in this._ptb3_backup.Rows)
            this._ptb3.ImportRow(dr);
    }

    #endregion

    #region Business Layer

    /// <summary>
    /// Applies a line discount to the unit price and multiplies by quantity. It then takes up to
    /// three further percentage reductions in turn, each on the amount already reduced, and rounds
    /// to AppSettings.DecimalPlaces. Example: price 10000, quantity 3 and line discount 10 give
    /// 9000 × 3 = 27000; a second percentage of 5 then gives 27000 − 1350 = 25650. A percentage of
    /// zero or less skips its step.
    /// </summary>
    private decimal Calculate_Net_Price(decimal harga_qty, decimal harga, decimal _disc,
       decimal _discP, decimal _ppn, decimal _bea)
    {
        decimal _Net = decimal.Zero;

        // The callers in this class pass zero for every percentage, so their result is quantity ×
        // price rounded, for example 2.5 × 1200 = 3000.
        _Net = (harga - ((_disc / new decimal(100)) * harga)) * harga_qty;

        if (_discP > decimal.Zero)
            _Net -= ((_discP / new decimal(100)) * _Net);
        if (_ppn > decimal.Zero)
            _Net -= ((_ppn / new decimal(100)) * _Net);
        if (_bea > decimal.Zero)
            _Net -= ((_bea / new decimal(100)) * _Net);

        // Math.Round on decimal rounds midpoints to even by default, so at two places 0.125
        // becomes 0.12 and 0.135 becomes 0.14.
        return Math.Round(_Net, AppSettings.DecimalPlaces);
    }

    /// <summary>
    /// Adds the amount column of every row in all three working tables and writes the sum to the
    /// net total box. Example: detail amounts 100 and 250 plus a second-grid amount of 50 give 400.
    /// A delete in any grid therefore changes the same box.
    /// </summary>
    private void SummarizeJumlah()
    {
        decimal mismatchBarang = default(decimal), mismatchRupiah = default(decimal);

        //Detail Table
        foreach (DataRow drRow in this._tb.Rows)
        {
            // DataHelper.ToDecimal reads each amount cell.
            mismatchBarang += DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292790349)]);
            mismatchRupiah += DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292790349)]) * this._kurs;
        }

        //COA Table
        foreach (DataRow drRow in this._tb2.Rows)
        {
            mismatchBarang += DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292790349)]);
            mismatchRupiah += DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292790349)]) * this._kurs;
        }

        //PPN Table
        foreach (DataRow drRow in this._tb4.Rows)
        {
            mismatchBarang += DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292790349)]);
            mismatchRupiah += DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292790349)]) * this._kurs;
        }

        // Only this sum reaches the display, and it replaces any value SetTotal put there.
        this.textEdit_Harga_Net.EditValue = mismatchBarang;
    }

    /// <summary>
    /// Counts the entries in _ptb2_edit whose link column equals the key. CheckQuantities passes a
    /// detail row's key, so the result is the number of entries tied to that line, whichever dialog
    /// added them.
    /// </summary>
    private int CountCoaRows(string key)
    {
        int count = 0;

        foreach (DataRow dr in this._ptb2_edit.Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.Resolve(-1292234194)]).Equals(key))
                count++;
        }

        return count;
    }

    /// <summary>
    /// Returns 1 after a warning when any detail line of the checked item type has fewer linked
    /// entries in _ptb2_edit than quantity × conversion × _kurs, and 0 otherwise. FormClosing
    /// cancels a save on 1. Example: quantity 3, conversion 2 and _kurs 1 require 6 entries; a line
    /// with 4 linked entries is listed as short.
    /// </summary>
    private int CheckQuantities()
    {
        string message = string.Empty, itemCode = string.Empty;
        int result = 0, entered = 0, shortCount = 0;
        decimal conversion = decimal.Zero;

        // Returns 0 when no detail table exists.
        if (this._tb == null)
            return 0;

        // The message is built from a header, one part for each short line and a footer. It is
        // shown only when at least one line is short.
        message = StringResolver.Resolve(-1292191987);

        foreach (DataRow drRow in this._tb.Rows)
        {
            if (DataHelper.ToText(drRow[StringResolver.Resolve(-1292658103)]).Equals(StringResolver.Resolve(-1292826780)))
            {
                int qty = DataHelper.ToInt(drRow[StringResolver.Resolve(-1292803198)]);
                itemCode = DataHelper.ToText(drRow[StringResolver.Resolve(-1292658218)]);
                entered = this.CountCoaRows(DataHelper.ToText(drRow[StringResolver.Resolve(-1292813052)]));
                conversion = DataHelper.ToDecimal(drRow[StringResolver.Resolve(-1292202894)]);

                // Conversion and _kurs are cut to whole numbers with Convert.ToInt32, which rounds
                // to the nearest value with ties to even: 2.5 becomes 2 and 1.5 becomes 2. A _kurs
                // below 0.5 makes the requirement zero, so no line is reported.
                if (qty * Convert.ToInt32(conversion) * Convert.ToInt32(this._kurs) > entered)
                {
                    message = message + StringResolver.Resolve(-1292507418) + itemCode + StringResolver.Resolve(-1292822653)
                        + DataHelper.ToText(drRow[StringResolver.Resolve(-1292782629)]) + StringResolver.Resolve(-1292192566);
                    shortCount++;
                }
            }
        }

        message += StringResolver.Resolve(-1292192557);

        if (shortCount > 0)
        {
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            result = 1;
        }

        return result;
    }

    #endregion

    #region Event Handler

    #region Form & Group Controls

    /// <summary>
    /// Marks the close as a non-save, so FormClosing restores the original rows.
    /// </summary>
    private void simpleExit_Click(object sender, System.EventArgs e)
    {
        this._tutupType = ResultCode.exit;
        this.Close();
    }

    /// <summary>
    /// Marks the close as a save. FormClosing can still cancel it after CheckQuantities.
    /// </summary>
    private void simpleOK_Click(object sender, System.EventArgs e)
    {
        this._tutupType = ResultCode.save;
        this.Close();
    }

    /// <summary>
    /// Reapplies the stored button visibility, so a SetAddRowButtonVisible call made before the
    /// form is shown takes effect.
    /// </summary>
    private void LineEditorDialog_Load(object sender, System.EventArgs e)
    {
        this.simpleButton_Detail.Visible = this._readLamaSama;
    }

    /// <summary>
    /// With KeyPreview on, the form sees Return first and sends the resolved key sequence in its
    /// place. The grid Enter handlers turn KeyPreview off, so Return inside a grid keeps its grid
    /// meaning.
    /// </summary>
    private void LineEditorDialog_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            SendKeys.Send(StringResolver.Resolve(-1292820178));
    }

    /// <summary>
    /// On a save, if the mode for _SaramTipe is not View and lines are short, the close is
    /// cancelled and every table stays as it is, so the user can add entries and press OK again;
    /// otherwise the working rows are saved. Any other close, including the Cancel button, restores
    /// the loaded rows.
    /// </summary>
    private void LineEditorDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (this._tutupType == ResultCode.save)
        {
            if (!AccountTypes.GetMode(this._SaramTipe).Equals(ViewModes.View) && this.CheckQuantities() == 1)
            {
                e.Cancel = true;
                return;
            }

            this.OnSaveTableData();
            return;
        }

        this.RestoreTableData();
    }

    #endregion

    #region Detail Grid

    /// <summary>
    /// Stops the form from previewing keys while the grid has focus, so Return and Delete reach the
    /// grid and its own handlers.
    /// </summary>
    private void gridControlDetailPembelian_Enter(object sender, System.EventArgs e)
    {
        this.KeyPreview = false;
    }

    /// <summary>
    /// Turns key preview back on and settles any total left pending by cell edits in this grid.
    /// </summary>
    private void gridControlDetailPembelian_Leave(object sender, System.EventArgs e)
    {
        this.KeyPreview = true;

        if (this._multiQty)
        {
            this.SummarizeJumlah();
            this._multiQty = false;
        }
    }

    /// <summary>
    /// Delete inside the grid goes through the same confirmation and cleanup as the delete button.
    /// </summary>
    private void gridControlDetailPembelian_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
            this.simpleButton_Hapus_Click(null, null);
    }

    /// <summary>
    /// Suppresses every context menu of the view.
    /// </summary>
    private void gridViewDetailPembelian_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// Negative handles, the new-item row among them, unlock the code column so an item can be
    /// entered. On existing rows it is locked, so a line's item cannot be swapped by typing.
    /// </summary>
    private void gridViewDetailPembelian_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            this.colKD_PRD.OptionsColumn.AllowEdit = true;
            return;
        }

        this.colKD_PRD.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Uses the first selected row. With nothing selected the indexer throws, and the catch leaves
    /// the handle at -1 and the strings empty. The detail button is enabled only for rows of one
    /// item-type value, and the unit list is reloaded for the selected item.
    /// </summary>
    private void gridViewDetailPembelian_SelectionChanged(object sender,
        DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty, itemType = string.Empty;

        try
        {
            rowHandle = this.gridViewDetailPembelian.GetSelectedRows()[0];
            itemCode = this.gridViewDetailPembelian.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
            itemType = this.gridViewDetailPembelian.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658103)).ToString();
        }
        catch (System.Exception) { }

        // Same rule as FocusedRowChanged: a negative handle allows code entry.
        if (rowHandle < 0)
            this.colKD_PRD.OptionsColumn.AllowEdit = true;
        else
            this.colKD_PRD.OptionsColumn.AllowEdit = false;

        if (this._multiQty)
        {
            this.SummarizeJumlah();
            this._multiQty = false;
        }

        // With no item on the row, the detail button is disabled and the unit list is left as it
        // was.
        if (itemCode.Equals(string.Empty))
        {
            this.simpleButton_Detail.Enabled = false;
            return;
        }

        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
            this.simpleButton_Detail.Enabled = true;
        else
            this.simpleButton_Detail.Enabled = false;

        // Reached only when a code is present, so the code column is locked even on the new-item
        // row once a code has been entered.
        this.colKD_PRD.OptionsColumn.AllowEdit = false;
        this._mtbm.FillUnits(this.repositoryItemComboBox_Satuan, itemCode);
    }

    /// <summary>
    /// Checks a typed code before it is committed; only the code column is checked. On success the
    /// found values go into _itemInfo and the cell value becomes the found code, so
    /// CellValueChanged can fill the rest of the row from them.
    /// </summary>
    private void gridViewDetailPembelian_ValidatingEditor(object sender,
        BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string validKey = string.Empty;
        int lookupResult;

        string itemCode = string.Empty, barcode = string.Empty, itemName = string.Empty,
               itemUnit = string.Empty, itemType = string.Empty, itemGroup = string.Empty;
        decimal itemPrice = decimal.Zero;

        try
        {
            fieldName = this.gridViewDetailPembelian.FocusedColumn.FieldName;
        }
        catch (System.Exception) { }

        if (fieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            try
            {
                validKey = e.Value.ToString().Trim();
            }
            catch (System.Exception) { }

            // An empty entry is accepted without a lookup.
            if (validKey.Equals(string.Empty))
                return;

            // Codes can be entered only while a new row is open. On an existing row the edit is
            // refused with the row-locked message.
            if (!this._rowNewEdit)
            {
                e.ErrorText = Messages.RowLocked;
                e.Valid = false;

                return;
            }

            lookupResult = this._sk.FindItem(validKey, true, false, ref itemCode, ref barcode,
               ref itemName, ref itemUnit, ref itemPrice, ref itemType, ref itemGroup);

            // Lookup results 0 and 1 are accepted, and any other result rejects the value.
            if ((lookupResult == 0) || (lookupResult == 1))
            {
                this._itemInfo.ItemCode(itemCode);
                this._itemInfo.ItemBarcode(barcode);
                this._itemInfo.ItemName(itemName);
                this._itemInfo.ItemUnit(itemUnit);
                this._itemInfo.ItemType(itemType);
                this._itemInfo.ItemPrice(itemPrice);
                this._itemInfo.ItemGroup(itemGroup);

                e.Value = itemCode;
                return;
            }

            // For a code that is not found, two key sequences are sent, then the value is cleared
            // and rejected with the not-found message.
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            SendKeys.Send(StringResolver.Resolve(-1292794871));

            e.ErrorText = Messages.NotFound;
            e.Value = null;

            e.Valid = false;
        }
    }

    /// <summary>
    /// Runs when a row is committed. It requires a code, opens an entry dialog for a new row of the
    /// checked item type, and writes back non-negative quantity, price and discount. Read failures
    /// are swallowed and leave the defaults, so a row whose cells cannot be read fails the code
    /// check.
    /// </summary>
    private void gridViewDetailPembelian_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal qty = decimal.Zero, price = decimal.Zero, discount = decimal.Zero, conversion = decimal.Zero;
        string itemType = string.Empty, itemCode = string.Empty, noNota = string.Empty,
               rowKey = string.Empty, status = string.Empty;

        try
        {
            qty = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            price = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141)));
            discount = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886)));
            itemType = Convert.ToString(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103)));
            itemCode = Convert.ToString(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            noNota = Convert.ToString(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292233167)));
            rowKey = Convert.ToString(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052)));
            status = Convert.ToString(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)));
            conversion = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292202894)));
        }
        catch (System.Exception) { }

        // Without a code the row is refused and the error is attached to the column looked up
        // here. InvalidRowException keeps the grid from adding its own dialog.
        if (itemCode.Equals(string.Empty))
        {
            GridColumn col = this.gridViewDetailPembelian.Columns[StringResolver.Resolve(-1292764032)];
            e.Valid = false;

            this.gridViewDetailPembelian.SetColumnError(col, Messages.NotFound);
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            return;
        }

        // Only rows of the checked type get whole quantities and linked entries. The quantity is
        // floored, so 2.7 becomes 2 and -2.7 becomes -3, which Math.Abs below then turns into 3.
        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
        {
            qty = Math.Floor(qty);

            // Only a new row opens a dialog; committing an existing row does not. The dialog gets
            // conversion × floored quantity, for example 12 × 3 = 36, and an amount from
            // _msbm.Calculate on the price and that quantity.
            if (this._rowNewEdit)
            {
                decimal quantity = conversion * qty;
                decimal amount = this._msbm.Calculate(price, quantity);

                // One type value opens EntryDialog with _ptb2_edit, and every other value opens
                // DetailForm2 with both edit copies. Both dialogs are modal, so the commit waits
                // until the dialog closes.
                if (this._SaramTipe.Equals(StringResolver.Resolve(-1292814144)))
                {
                    EntryDialog entryDialog = new EntryDialog(itemCode, noNota, rowKey, quantity,
                       this._SaramTipe, status, amount, this._ptb2_edit);

                    entryDialog.SetEditMode(true);
                    entryDialog.ShowDialog();
                }
                else
                {
                    DetailForm2 detailForm = new DetailForm2(itemCode, noNota, rowKey, this.textEdit_ref.Text,
                       quantity, this._SaramTipe, status, this._ptb2_edit, this._ptb3_edit);

                    detailForm.SetUseAlternateKey(true);
                    detailForm.SetSearchText(this._formBatalFjl);
                    detailForm.ShowDialog();
                }
            }
        }

        // Negative values become positive for every row, whether or not the type check matched.
        qty = Math.Abs(qty);
        price = Math.Abs(price);
        discount = Math.Abs(discount);

        this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
        this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
        this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), discount);

        // Lets the quantity, unit and price cells take focus again after InitNewRow may have
        // blocked them.
        this.setRowEditGrid(true, StringResolver.Resolve(-1292817345));

        if (e.RowHandle < 0)
            this.colKD_PRD.OptionsColumn.AllowEdit = true;

        // Ends new-row mode. Because the flag is shared, code edits are then refused in all three
        // grids until another new row starts.
        this._rowNewEdit = false;
    }

    /// <summary>
    /// Enters new-row mode once for each new row. If the user started in the code column, the
    /// quantity, unit and price cells are made unfocusable so the code is settled first. A
    /// non-negative handle clears the mode.
    /// </summary>
    private void gridViewDetailPembelian_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string param_kd_brg = string.Empty;
        param_kd_brg = this.gridViewDetailPembelian.FocusedColumn.FieldName;

        if (e.RowHandle < 0)
        {
            if (!this._rowNewEdit)
            {
                if (param_kd_brg.Equals(StringResolver.Resolve(-1292658218)))
                    this.setRowEditGrid(false, StringResolver.Resolve(-1292817345));

                this._rowNewEdit = true;
            }
        }
        else
            this._rowNewEdit = false;
    }

    /// <summary>
    /// NoAction keeps the refused row open without the grid's own message box, leaving the column
    /// error set in ValidateRow as the only feedback.
    /// </summary>
    private void gridViewDetailPembelian_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Reacts to committed values. A code change fills the whole row from _itemInfo and fresh price
    /// lookups. A quantity or price change recomputes the amount and updates the status. After any
    /// branch the total is recomputed and a recount is flagged.
    /// </summary>
    private void gridViewDetailPembelian_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        object newValue = e.Value;

        decimal price = decimal.Zero, qty = decimal.Zero, total = decimal.Zero, conversion = decimal.Zero;
        string itemCode = string.Empty, itemName = string.Empty, itemUnit = string.Empty,
               itemType = string.Empty, itemGroup = string.Empty, status = string.Empty;
        int convertedNo = -1;
        string rowKey;

        try
        {
            // Status is read before any writes, so the checks below see the row's state from
            // before this change.
            status = this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
        }
        catch (System.Exception) { }

        // Values come from the lookup stored by ValidatingEditor. The stored price is replaced a
        // few lines below by a price-level lookup.
        if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            itemCode = this._itemInfo.GetItemCode();
            itemName = this._itemInfo.ItemName();
            itemUnit = this._itemInfo.ItemUnit();
            itemType = this._itemInfo.ItemType();
            price = this._itemInfo.GetItemPrice();
            itemGroup = this._itemInfo.ItemGroup();
            this._itemInfo.ItemCode();

            qty = decimal.One;

            try
            {
                qty = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
                // The row's number cell tells a fresh row from a replaced item. If the read fails
                // it stays at -1 and the row is treated as fresh.
                convertedNo = Convert.ToInt32(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803230)));
            }
            catch (System.Exception) { }

            // Takes the unit price at AppSettings.PriceLevel for a quantity of one, and the
            // conversion factor for the item's default unit, both from _msbm.
            price = this._msbm.GetPrice(itemCode, itemUnit, AppSettings.PriceLevel, decimal.One);
            conversion = this._msbm.Calculate(itemCode, itemUnit, decimal.One);

            // For a fresh row a key is built from separators, the code, the current tick count and
            // the incremented counter; with the counter at 7, the key ends in 8. Status and the
            // code-kind column are set only when status is empty, so a row that already has a
            // status keeps both.
            if (convertedNo <= 0)
            {
                this._maxNoUrutDetail++;

                rowKey = StringResolver.Resolve(-1292815795) + itemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this._maxNoUrutDetail.ToString();

                if (status.Equals(string.Empty))
                    this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
                if (status.Equals(string.Empty))
                    this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292005421), this._kode);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052), rowKey);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292233167), this._noNota);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032), this._kd_gudang);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), itemUnit);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                // Discount and four more numeric columns start at zero for the new item.
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875628), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875691), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875758), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292819850), itemGroup);
                // Tags the row with this grid's key, so LoadingData puts it back in this grid the
                // next time the dialog opens.
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292801657), StringResolver.Resolve(-1292817345));
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292202894), conversion);

                // The code is now fixed for this row.
                this.colKD_PRD.OptionsColumn.AllowEdit = false;
            }
            else
            {
                // Replacing the item on a numbered row rewrites the item values but keeps the
                // row's key, note, warehouse, status and conversion.
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), itemUnit);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875628), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875691), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875758), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), 0);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292819850), itemGroup);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292801657), StringResolver.Resolve(-1292817345));
            }

            // Loads the units of the new item so the unit cell offers them.
            this._mtbm.FillUnits(this.repositoryItemComboBox_Satuan, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292803198)))
        {
            // On a quantity change the amount becomes |quantity| × price, rounded, for example 4 ×
            // 2500 = 10000. Any read or conversion error skips the whole update.
            try
            {
                itemCode = this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
                itemUnit = this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)).ToString();

                qty = Math.Abs(Convert.ToDecimal(newValue));
                price = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141)));
                total = this.Calculate_Net_Price(qty, price, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), total);

                // A row that still has the fresh-row status keeps it. Any other row is marked with
                // the edited status value.
                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                    this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (System.Exception) { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292764141)))
        {
            try
            {
                // On a price change the amount uses the absolute price and quantity. The price
                // cell itself keeps the typed sign until ValidateRow.
                price = Math.Abs(Convert.ToDecimal(newValue));
                qty = Math.Abs(Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198))));
                total = this.Calculate_Net_Price(qty, price, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), total);

                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                    this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (System.Exception) { }
        }

        // Recomputes the total and flags a recount for when focus leaves the grid or the selection
        // changes.
        this.SummarizeJumlah();
        this._multiQty = true;
    }

    /// <summary>
    /// Fires while a cell is still being edited. When the unit changes on a row that has an item,
    /// the price and the conversion for the new unit are refreshed from _msbm before the edit is
    /// committed.
    /// </summary>
    private void gridViewDetailPembelian_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty, unit = string.Empty, fieldName = string.Empty;
        decimal price = decimal.Zero;

        try
        {
            itemCode = Convert.ToString(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            fieldName = this.gridViewDetailPembelian.FocusedColumn.FieldName;
        }
        catch (System.Exception) { }

        if (itemCode.Equals(string.Empty))
            return;

        if (fieldName.Equals(StringResolver.Resolve(-1292763996)))
        {
            unit = Convert.ToString(e.Value);
            price = this._msbm.GetPrice(itemCode, unit, AppSettings.PriceLevel, decimal.One);
            this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);

            decimal conversion = this._msbm.Calculate(itemCode, unit, decimal.One);
            this.gridViewDetailPembelian.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292202894), conversion);
        }
    }

    /// <summary>
    /// Recounts after the grid posts a row to its table.
    /// </summary>
    private void gridViewDetailPembelian_RowUpdated(object sender, RowObjectEventArgs e)
    {
        this.SummarizeJumlah();
    }

    /// <summary>
    /// Deletes the first selected detail row after confirmation and removes the entries tied to its
    /// key from both edit copies, so those entries are neither saved nor counted by
    /// CheckQuantities. Nothing happens when no row is selected or its code is empty.
    /// </summary>
    private void simpleButton_Hapus_Click(object sender, System.EventArgs e)
    {
        int selbarisStyles = -1;
        string selKeyArts = string.Empty, selKeyWard = string.Empty;

        try
        {
            selbarisStyles = this.gridViewDetailPembelian.GetSelectedRows()[0];
            selKeyArts = this.gridViewDetailPembelian.GetRowCellValue(selbarisStyles,
                StringResolver.Resolve(-1292658218)).ToString();
            selKeyWard = this.gridViewDetailPembelian.GetRowCellValue(selbarisStyles,
                StringResolver.Resolve(-1292813052)).ToString();
        }
        catch (System.Exception) { }

        if (selKeyArts.Equals(string.Empty))
            return;

        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292794777),
           selKeyArts), AppInfo.Title, MessageBoxButtons.YesNo,
           MessageBoxIcon.Question) == DialogResult.Yes)
        {
            this.gridViewDetailPembelian.DeleteRow(selbarisStyles);

            // Entries are removed by the row's key, matched against the same link column that
            // CountCoaRows reads.
            Messages.DeleteByKey(this._ptb2_edit, selKeyWard, StringResolver.Resolve(-1292234194));
            Messages.DeleteByKey(this._ptb3_edit, selKeyWard, StringResolver.Resolve(-1292234194));

            this.SummarizeJumlah();
        }
    }

    /// <summary>
    /// Opens the entry dialog for the selected detail line
    /// </summary>
    private void simpleButton_Detail_Click(object sender, System.EventArgs e)
    {
        // Opens the entry dialog for the first selected line. A line without a code, or of the
        // refused item type, gets a message instead.
        int selBaris = -1;
        decimal quantity;

        string itemCode = string.Empty, itemType = string.Empty;
        string status = string.Empty, noNota = string.Empty, rowKey = string.Empty;

        decimal qty = default(decimal);
        decimal conversion = default(decimal);
        decimal price = default(decimal);

        try
        {
            selBaris = this.gridViewDetailPembelian.GetSelectedRows()[0];
            itemCode = this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292658218)).ToString();
            noNota = this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292233167)).ToString();
            rowKey = this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292813052)).ToString();
            this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292763996)).ToString();
            itemType = this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292658103)).ToString();
            qty = Convert.ToDecimal(this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292803198)));
            status = this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292789343)).ToString();
            // Direct casts need decimal cells. A failing cast ends the reads and leaves price,
            // conversion or both at zero.
            price = (decimal)this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292764141));
            conversion = (decimal)this.gridViewDetailPembelian.GetRowCellValue(selBaris, StringResolver.Resolve(-1292202894));
        }
        catch (System.Exception) { }

        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190666)), AppInfo.Title,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // Lines of this type value are refused here.
        if (itemType.Equals(StringResolver.Resolve(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190243)), AppInfo.Title,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // Unlike ValidateRow, the quantity here includes _kurs: conversion 12, quantity 3 and
        // _kurs 2 give 72.
        quantity = conversion * qty;
        quantity *= this._kurs;

        decimal amount = this._msbm.Calculate(price, quantity);

        // Same dialog choice as in ValidateRow, with EntryDialog for one type value and
        // DetailForm2 for all others.
        if (this._SaramTipe.Equals(StringResolver.Resolve(-1292814144)))
        {
            EntryDialog entryDialog = new EntryDialog(itemCode, noNota, rowKey, quantity,
               this._SaramTipe, status, amount, this._ptb2_edit);

            entryDialog.SetEditMode(true);
            entryDialog.ShowDialog();
            return;
        }

        DetailForm2 detailForm = new DetailForm2(itemCode, noNota, rowKey, this.textEdit_ref.Text,
           quantity, this._SaramTipe, status, this._ptb2_edit, this._ptb3_edit);

        detailForm.SetUseAlternateKey(true);
        detailForm.SetSearchText(this._formBatalFjl);
        detailForm.ShowDialog();
    }

    #endregion

    #region Coa Grid

    /// <summary>
    /// Same key-preview handling as the detail grid.
    /// </summary>
    private void gridControl_Detail_Coa_Enter(object sender, System.EventArgs e)
    {
        this.KeyPreview = false;
    }

    /// <summary>
    /// Turns key preview back on and settles a recount left pending by this grid's edits.
    /// </summary>
    private void gridControl_Detail_Coa_Leave(object sender, System.EventArgs e)
    {
        this.KeyPreview = true;

        if (this._multiQty)
        {
            this.SummarizeJumlah();
            this._multiQty = false;
        }
    }

    /// <summary>
    /// Delete inside this grid routes to this grid's delete handler.
    /// </summary>
    private void gridControl_Detail_Coa_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
            this.simpleButton_Delete_Coa_Click(null, null);
    }

    private void gridView_Detail_Coa_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void gridView_Detail_Coa_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            this.colKD_PRD.OptionsColumn.AllowEdit = true;
            return;
        }

        this.colKD_PRD.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Unlocks colKD_AC only for a negative handle, settles a pending recount, and reloads the unit
    /// list for the selected code.
    /// </summary>
    private void gridView_Detail_Coa_SelectionChanged(object sender,
       DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;

        try
        {
            rowHandle = this.gridView_Detail_Coa.GetSelectedRows()[0];
            itemCode = this.gridView_Detail_Coa.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
        }
        catch (System.Exception) { }

        if (rowHandle < 0)
            this.colKD_AC.OptionsColumn.AllowEdit = true;
        else
            this.colKD_AC.OptionsColumn.AllowEdit = false;

        if (this._multiQty)
        {
            this.SummarizeJumlah();
            this._multiQty = false;
        }

        this.colKD_PRD.OptionsColumn.AllowEdit = false;
        this._mtbm.FillUnits(this.repositoryItemComboBoxSatuanCoa, itemCode);
    }

    /// <summary>
    /// Same code check as the detail grid, but it uses the FindItem overload that takes a resolved
    /// string in place of the two flags.
    /// </summary>
    private void gridView_Detail_Coa_ValidatingEditor(object sender,
        BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string validKey = string.Empty;
        int lookupResult;

        string itemCode = string.Empty, barcode = string.Empty, itemName = string.Empty,
               itemUnit = string.Empty, itemType = string.Empty, itemGroup = string.Empty;
        decimal itemPrice = decimal.Zero;

        try
        {
            fieldName = this.gridView_Detail_Coa.FocusedColumn.FieldName;
        }
        catch (System.Exception) { }

        if (fieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            try
            {
                validKey = e.Value.ToString().Trim();
            }
            catch (System.Exception) { }

            if (validKey.Equals(string.Empty))
                return;

            // The shared _rowNewEdit flag governs code edits here too.
            if (!this._rowNewEdit)
            {
                e.ErrorText = Messages.RowLocked;
                e.Valid = false;

                return;
            }

            lookupResult = this._sk.FindItem(validKey, StringResolver.Resolve(-1292804136), ref itemCode, ref barcode,
               ref itemName, ref itemUnit, ref itemPrice, ref itemType, ref itemGroup);

            // Results 0 and 1 are accepted and stored in _itemInfo, the same object the detail
            // grid uses.
            if ((lookupResult == 0) || (lookupResult == 1))
            {
                this._itemInfo.ItemCode(itemCode);
                this._itemInfo.ItemBarcode(barcode);
                this._itemInfo.ItemName(itemName);
                this._itemInfo.ItemUnit(itemUnit);
                this._itemInfo.ItemType(itemType);
                this._itemInfo.ItemPrice(itemPrice);
                this._itemInfo.ItemGroup(itemGroup);

                e.Value = itemCode;
                return;
            }

            SendKeys.Send(StringResolver.Resolve(-1292794871));
            SendKeys.Send(StringResolver.Resolve(-1292794871));

            e.ErrorText = Messages.NotFound;
            e.Value = null;

            e.Valid = false;
        }
    }

    /// <summary>
    /// Follows the detail grid's row check. This table has no conversion column, so the dialog
    /// quantity comes from _msbm.Calculate on code, unit and floored quantity, and the amount
    /// combines the price with the unit price from _msbm.GetPrice.
    /// </summary>
    private void gridView_Detail_Coa_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal qty = decimal.Zero, price = decimal.Zero, discount = decimal.Zero, quantity = decimal.Zero;
        string itemType = string.Empty, itemCode = string.Empty, unit = string.Empty,
               noNota = string.Empty, rowKey = string.Empty, status = string.Empty;

        try
        {
            qty = Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            price = Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141)));
            discount = Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886)));
            itemType = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103)));
            itemCode = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            unit = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)));
            noNota = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292233167)));
            rowKey = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052)));
            status = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)));
        }
        catch (System.Exception) { }

        if (itemCode.Equals(string.Empty))
        {
            GridColumn col = this.gridView_Detail_Coa.Columns[StringResolver.Resolve(-1292764032)];
            e.Valid = false;

            this.gridView_Detail_Coa.SetColumnError(col, Messages.NotFound);
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            return;
        }

        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
        {
            // Example: a quantity of 4.9 is floored to 4 before the unit calculation.
            qty = Math.Floor(qty);

            if (this._rowNewEdit)
            {
                quantity = this._msbm.Calculate(itemCode, unit, qty);
                decimal unitPrice = this._msbm.GetPrice(itemCode, unit);
                decimal amount = this._msbm.Calculate(price, unitPrice);

                if (this._SaramTipe.Equals(StringResolver.Resolve(-1292814144)))
                {
                    EntryDialog entryDialog = new EntryDialog(itemCode, noNota, rowKey, quantity,
                       this._SaramTipe, status, amount, this._ptb2_edit);

                    entryDialog.SetEditMode(true);
                    entryDialog.ShowDialog();
                }
                else
                {
                    DetailForm2 detailForm = new DetailForm2(itemCode, noNota, rowKey, this.textEdit_ref.Text,
                       quantity, this._SaramTipe, status, this._ptb2_edit, this._ptb3_edit);

                    detailForm.SetUseAlternateKey(true);
                    detailForm.SetSearchText(this._formBatalFjl);
                    detailForm.ShowDialog();
                }
            }
        }

        // Negative quantity, price and discount become positive for every committed row.
        qty = Math.Abs(qty);
        price = Math.Abs(price);
        discount = Math.Abs(discount);

        this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
        this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
        this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), discount);

        // Lets this grid's quantity, unit and price cells take focus again.
        this.setRowEditGrid(true, StringResolver.Resolve(-1292657589));

        if (e.RowHandle < 0)
            this.colKD_PRD.OptionsColumn.AllowEdit = true;

        // Ends new-row mode for all three grids.
        this._rowNewEdit = false;
    }

    /// <summary>
    /// Same new-row handling as the detail grid, blocking this grid's quantity, unit and price
    /// cells when entry starts on the code.
    /// </summary>
    private void gridView_Detail_Coa_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string param_kd_brg = string.Empty;
        param_kd_brg = this.gridView_Detail_Coa.FocusedColumn.FieldName;

        if (e.RowHandle < 0)
        {
            if (!this._rowNewEdit)
            {
                if (param_kd_brg.Equals(StringResolver.Resolve(-1292658218)))
                    this.setRowEditGrid(false, StringResolver.Resolve(-1292657589));

                this._rowNewEdit = true;
            }
        }
        else
            this._rowNewEdit = false;
    }

    /// <summary>
    /// Keeps a refused row open without the grid's message box.
    /// </summary>
    private void gridView_Detail_Coa_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Like the detail handler, except that the price stays the one stored by ValidatingEditor, no
    /// conversion is written and the row is tagged with this grid's key.
    /// </summary>
    private void gridView_Detail_Coa_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        object newValue = e.Value;

        decimal qty = decimal.Zero, price = decimal.Zero, total = decimal.Zero;
        string itemCode = string.Empty, itemName = string.Empty, itemUnit = string.Empty,
               itemType = string.Empty, itemGroup = string.Empty, status = string.Empty;
        int convertedNo = -1;

        try
        {
            status = this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
        }
        catch (System.Exception) { }

        if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            itemCode = this._itemInfo.GetItemCode();
            itemName = this._itemInfo.ItemName();
            itemUnit = this._itemInfo.ItemUnit();
            itemType = this._itemInfo.ItemType();
            price = this._itemInfo.GetItemPrice();
            itemGroup = this._itemInfo.ItemGroup();
            this._itemInfo.ItemCode();

            qty = decimal.One;

            try
            {
                qty = Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
                convertedNo = Convert.ToInt32(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803230)));
            }
            catch (System.Exception) { }

            if (convertedNo <= 0)
            {
                this._maxNoUrutDetail++;

                // The counter is shared with the other grids, so keys generated in one session
                // carry rising numbers across all three grids.
                string rowKey = StringResolver.Resolve(-1292815795) + itemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this._maxNoUrutDetail.ToString();

                if (status.Equals(string.Empty))
                    this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052), rowKey);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292233167), this._noNota);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032), this._kd_gudang);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), itemUnit);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875628), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875691), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875758), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292819850), itemGroup);
                // Tags the row so LoadingData sends it back to this grid.
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292801657), StringResolver.Resolve(-1292657589));

                this.colKD_PRD.OptionsColumn.AllowEdit = false;
            }
            else
            {
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), itemUnit);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875628), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875691), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875758), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), 0);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292819850), itemGroup);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292801657), StringResolver.Resolve(-1292657589));
            }

            // Loads the new item's units into this grid's unit list.
            this._mtbm.FillUnits(this.repositoryItemComboBoxSatuanCoa, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292803198)))
        {
            try
            {
                itemCode = this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
                itemUnit = this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)).ToString();

                // Amount = |quantity| × price, rounded; a read or conversion error skips the
                // update.
                qty = Math.Abs(Convert.ToDecimal(newValue));
                price = Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141)));
                total = this.Calculate_Net_Price(qty, price, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), total);

                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                    this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (System.Exception) { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292764141)))
        {
            try
            {
                price = Math.Abs(Convert.ToDecimal(newValue));
                qty = Math.Abs(Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198))));
                total = this.Calculate_Net_Price(qty, price, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), total);

                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                    this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (System.Exception) { }
        }

        // Recomputes the total and flags a recount.
        this.SummarizeJumlah();
        this._multiQty = true;
    }

    /// <summary>
    /// On a unit change the price is recomputed by _msbm.Calculate from the code, _kd_pel, the new
    /// unit, the current quantity, _jenisHarga and _nilaiAcuan; rows without a code are skipped.
    /// </summary>
    private void gridView_Detail_Coa_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty, unit = string.Empty, fieldName = string.Empty;
        decimal price = decimal.Zero, qty = decimal.Zero;

        try
        {
            itemCode = Convert.ToString(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            qty = Convert.ToDecimal(this.gridView_Detail_Coa.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            fieldName = this.gridView_Detail_Coa.FocusedColumn.FieldName;
        }
        catch (System.Exception) { }

        if (itemCode.Equals(string.Empty))
            return;

        if (fieldName.Equals(StringResolver.Resolve(-1292763996)))
        {
            unit = Convert.ToString(e.Value);
            price = this._msbm.Calculate(itemCode, this._kd_pel, unit, qty, this._jenisHarga, this._nilaiAcuan);
            this.gridView_Detail_Coa.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
        }
    }

    /// <summary>
    /// Recounts after the grid posts a row to its table.
    /// </summary>
    private void gridView_Detail_Coa_RowUpdated(object sender, RowObjectEventArgs e)
    {
        this.SummarizeJumlah();
    }

    /// <summary>
    /// Deletes only the grid row after confirmation. Unlike the detail delete, it leaves both edit
    /// copies untouched.
    /// </summary>
    private void simpleButton_Delete_Coa_Click(object sender, System.EventArgs e)
    {
        int selbarisStyles = -1;
        string selKeyArts = string.Empty;

        try
        {
            selbarisStyles = this.gridView_Detail_Coa.GetSelectedRows()[0];
            selKeyArts = this.gridView_Detail_Coa.GetRowCellValue(selbarisStyles,
                StringResolver.Resolve(-1292658218)).ToString();
        }
        catch (System.Exception) { }

        if (selKeyArts.Equals(string.Empty))
            return;

        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292794777),
           selKeyArts), AppInfo.Title, MessageBoxButtons.YesNo,
           MessageBoxIcon.Question) == DialogResult.Yes)
        {
            this.gridView_Detail_Coa.DeleteRow(selbarisStyles);
            this.SummarizeJumlah();
        }
    }

    #endregion

    #region PPN Grid

    /// <summary>
    /// Same key-preview handling as the other grids.
    /// </summary>
    private void gridControlPPN_Enter(object sender, System.EventArgs e)
    {
        this.KeyPreview = false;
    }

    /// <summary>
    /// Turns key preview back on and settles a recount left pending by this grid.
    /// </summary>
    private void gridControlPPN_Leave(object sender, System.EventArgs e)
    {
        this.KeyPreview = true;

        if (this._multiQty)
        {
            this.SummarizeJumlah();
            this._multiQty = false;
        }
    }

    /// <summary>
    /// Delete inside this grid routes to its own delete handler.
    /// </summary>
    private void gridControlPPN_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
            this.simpleButton_DeletePPN_Click(null, null);
    }

    /// <summary>
    /// Suppresses every context menu of this view.
    /// </summary>
    private void gridViewPPN_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void gridViewPPN_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            this.colKD_PRD.OptionsColumn.AllowEdit = true;
            return;
        }

        this.colKD_PRD.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Unlocks colID_Type, this grid's code column, only for a negative handle, settles a pending
    /// recount, and reloads the unit list for the selected code.
    /// </summary>
    private void gridViewPPN_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;

        try
        {
            rowHandle = this.gridViewPPN.GetSelectedRows()[0];
            itemCode = this.gridViewPPN.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
        }
        catch (System.Exception) { }

        if (rowHandle < 0)
            this.colID_Type.OptionsColumn.AllowEdit = true;
        else
            this.colID_Type.OptionsColumn.AllowEdit = false;

        if (this._multiQty)
        {
            this.SummarizeJumlah();
            this._multiQty = false;
        }

        this.colKD_PRD.OptionsColumn.AllowEdit = false;
        this._mtbm.FillUnits(this.repositoryItemComboBoxSatuanPPN, itemCode);
    }

    /// <summary>
    /// Same code check as the second grid, with the same FindItem overload and the same shared
    /// _itemInfo.
    /// </summary>
    private void gridViewPPN_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string validKey = string.Empty;
        int lookupResult;

        string itemCode = string.Empty, barcode = string.Empty, itemName = string.Empty,
               itemUnit = string.Empty, itemType = string.Empty, itemGroup = string.Empty;
        decimal itemPrice = decimal.Zero;

        try
        {
            fieldName = this.gridViewPPN.FocusedColumn.FieldName;
        }
        catch (System.Exception) { }

        if (fieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            try
            {
                validKey = e.Value.ToString().Trim();
            }
            catch (System.Exception) { }

            if (validKey.Equals(string.Empty))
                return;

            // Code edits are refused unless a new row is open in one of the grids.
            if (!this._rowNewEdit)
            {
                e.ErrorText = Messages.RowLocked;
                e.Valid = false;

                return;
            }

            lookupResult = this._sk.FindItem(validKey, StringResolver.Resolve(-1292804136), ref itemCode, ref barcode,
               ref itemName, ref itemUnit, ref itemPrice, ref itemType, ref itemGroup);

            if ((lookupResult == 0) || (lookupResult == 1))
            {
                this._itemInfo.ItemCode(itemCode);
                this._itemInfo.ItemBarcode(barcode);
                this._itemInfo.ItemName(itemName);
                this._itemInfo.ItemUnit(itemUnit);
                this._itemInfo.ItemType(itemType);
                this._itemInfo.ItemPrice(itemPrice);
                this._itemInfo.ItemGroup(itemGroup);

                e.Value = itemCode;
                return;
            }

            SendKeys.Send(StringResolver.Resolve(-1292794871));
            SendKeys.Send(StringResolver.Resolve(-1292794871));

            e.ErrorText = Messages.NotFound;
            e.Value = null;

            e.Valid = false;
        }
    }

    /// <summary>
    /// Same row check as the second grid: the code is required, a new row of the checked type opens
    /// an entry dialog with a quantity from _msbm, and the values are written back as absolute
    /// numbers.
    /// </summary>
    private void gridViewPPN_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal qty = decimal.Zero, price = decimal.Zero, discount = decimal.Zero, quantity = decimal.Zero;
        string itemType = string.Empty, itemCode = string.Empty, unit = string.Empty,
               noNota = string.Empty, rowKey = string.Empty, status = string.Empty;

        try
        {
            qty = Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            price = Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141)));
            discount = Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886)));
            itemType = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103)));
            itemCode = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            unit = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)));
            noNota = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292233167)));
            rowKey = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052)));
            status = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)));
        }
        catch (System.Exception) { }

        if (itemCode.Equals(string.Empty))
        {
            GridColumn col = this.gridViewPPN.Columns[StringResolver.Resolve(-1292764032)];
            e.Valid = false;

            this.gridViewPPN.SetColumnError(col, Messages.NotFound);
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            return;
        }

        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
        {
            // Flooring comes before Math.Abs, so -1.2 becomes -2 and then 2.
            qty = Math.Floor(qty);

            if (this._rowNewEdit)
            {
                quantity = this._msbm.Calculate(itemCode, unit, qty);
                decimal unitPrice = this._msbm.GetPrice(itemCode, unit);
                decimal amount = this._msbm.Calculate(price, unitPrice);

                if (this._SaramTipe.Equals(StringResolver.Resolve(-1292814144)))
                {
                    EntryDialog entryDialog = new EntryDialog(itemCode, noNota, rowKey, quantity,
                       this._SaramTipe, status, amount, this._ptb2_edit);

                    entryDialog.SetEditMode(true);
                    entryDialog.ShowDialog();
                }
                else
                {
                    DetailForm2 detailForm = new DetailForm2(itemCode, noNota, rowKey, this.textEdit_ref.Text,
                       quantity, this._SaramTipe, status, this._ptb2_edit, this._ptb3_edit);

                    detailForm.SetUseAlternateKey(true);
                    detailForm.SetSearchText(this._formBatalFjl);
                    detailForm.ShowDialog();
                }
            }
        }

        // Negative values become positive for every committed row.
        qty = Math.Abs(qty);
        price = Math.Abs(price);
        discount = Math.Abs(discount);

        this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
        this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
        this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), discount);

        // Lets this grid's quantity, unit and price cells take focus again.
        this.setRowEditGrid(true, StringResolver.Resolve(-1292657583));

        if (e.RowHandle < 0)
            this.colKD_PRD.OptionsColumn.AllowEdit = true;

        // Ends new-row mode for all three grids.
        this._rowNewEdit = false;
    }

    /// <summary>
    /// Same new-row handling as the other grids, blocking this grid's quantity, unit and price
    /// cells when entry starts on the code.
    /// </summary>
    private void gridViewPPN_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string param_kd_brg = string.Empty;
        param_kd_brg = this.gridViewPPN.FocusedColumn.FieldName;

        if (e.RowHandle < 0)
        {
            if (!this._rowNewEdit)
            {
                if (param_kd_brg.Equals(StringResolver.Resolve(-1292658218)))
                    this.setRowEditGrid(false, StringResolver.Resolve(-1292657583));

                this._rowNewEdit = true;
            }
        }
        else
            this._rowNewEdit = false;
    }

    /// <summary>
    /// Keeps a refused row open without the grid's message box.
    /// </summary>
    private void gridViewPPN_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Same flow as the second grid's handler: the stored lookup fills the row, a fresh row gets a
    /// generated key, and quantity or price changes recompute the amount and status.
    /// </summary>
    private void gridViewPPN_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        object newValue = e.Value;

        decimal qty = decimal.Zero, price = decimal.Zero, total = decimal.Zero;
        string itemCode = string.Empty, itemName = string.Empty, itemUnit = string.Empty,
               itemType = string.Empty, itemGroup = string.Empty, status = string.Empty;
        int convertedNo = -1;

        try
        {
            status = this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
        }
        catch (System.Exception) { }

        if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            itemCode = this._itemInfo.GetItemCode();
            itemName = this._itemInfo.ItemName();
            itemUnit = this._itemInfo.ItemUnit();
            itemType = this._itemInfo.ItemType();
            price = this._itemInfo.GetItemPrice();
            itemGroup = this._itemInfo.ItemGroup();
            this._itemInfo.ItemCode();

            qty = decimal.One;

            try
            {
                qty = Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
                convertedNo = Convert.ToInt32(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803230)));
            }
            catch (System.Exception) { }

            if (convertedNo <= 0)
            {
                this._maxNoUrutDetail++;

                // Uses the same shared counter as the other grids.
                string rowKey = StringResolver.Resolve(-1292815795) + itemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this._maxNoUrutDetail.ToString();

                if (status.Equals(string.Empty))
                    this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052), rowKey);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292233167), this._noNota);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032), this._kd_gudang);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), itemUnit);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875628), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875691), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875758), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292819850), itemGroup);
                // Tags the row with this grid's key for the next load.
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292801657), StringResolver.Resolve(-1292657583));

                this.colKD_PRD.OptionsColumn.AllowEdit = false;
            }
            else
            {
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), itemUnit);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), qty);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292874886), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875628), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875691), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875758), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), 0);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292819850), itemGroup);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292801657), StringResolver.Resolve(-1292657583));
            }

            this._mtbm.FillUnits(this.repositoryItemComboBoxSatuanPPN, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292803198)))
        {
            try
            {
                itemCode = this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
                itemUnit = this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)).ToString();

                // Amount = |quantity| × price, rounded; an error skips the update.
                qty = Math.Abs(Convert.ToDecimal(newValue));
                price = Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141)));
                total = this.Calculate_Net_Price(qty, price, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), total);

                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                    this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (System.Exception) { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292764141)))
        {
            try
            {
                price = Math.Abs(Convert.ToDecimal(newValue));
                qty = Math.Abs(Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198))));
                total = this.Calculate_Net_Price(qty, price, decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero);

                this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), total);

                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                    this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (System.Exception) { }
        }

        this.SummarizeJumlah();
        this._multiQty = true;
    }

    /// <summary>
    /// On a unit change the price is recomputed from the code, _kd_pel, the new unit, the current
    /// quantity, _jenisHarga and _nilaiAcuan, as in the second grid.
    /// </summary>
    private void gridViewPPN_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty, unit = string.Empty, fieldName = string.Empty;
        decimal price = decimal.Zero, qty = decimal.Zero;

        try
        {
            itemCode = Convert.ToString(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            qty = Convert.ToDecimal(this.gridViewPPN.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            fieldName = this.gridViewPPN.FocusedColumn.FieldName;
        }
        catch (System.Exception) { }

        if (itemCode.Equals(string.Empty))
            return;

        if (fieldName.Equals(StringResolver.Resolve(-1292763996)))
        {
            unit = Convert.ToString(e.Value);
            price = this._msbm.Calculate(itemCode, this._kd_pel, unit, qty, this._jenisHarga, this._nilaiAcuan);
            this.gridViewPPN.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
        }
    }

    /// <summary>
    /// Recounts after the grid posts a row to its table.
    /// </summary>
    private void gridViewPPN_RowUpdated(object sender, RowObjectEventArgs e)
    {
        this.SummarizeJumlah();
    }

    /// <summary>
    /// Deletes only the grid row after confirmation; the edit copies keep any entries tied to it.
    /// </summary>
    private void simpleButton_DeletePPN_Click(object sender, System.EventArgs e)
    {
        int selbarisStyles = -1;
        string selKeyArts = string.Empty;

        try
        {
            selbarisStyles = this.gridViewPPN.GetSelectedRows()[0];
            selKeyArts = this.gridViewPPN.GetRowCellValue(selbarisStyles,
                          StringResolver.Resolve(-1292658218)).ToString();
        }
        catch (System.Exception) { }

        if (selKeyArts.Equals(string.Empty))
            return;

        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292794777),
           selKeyArts), AppInfo.Title, MessageBoxButtons.YesNo,
           MessageBoxIcon.Question) == DialogResult.Yes)
        {
            this.gridViewPPN.DeleteRow(selbarisStyles);
            this.SummarizeJumlah();
        }
    }

    #endregion

    #endregion

    #region Designer

    /// <summary>
    /// Releases the designer container when disposing, then lets the base form dispose its child
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
            this.components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: creates the three grids with the same field names, so one resolved key
    /// addresses the same kind of cell in every grid. It wires every handler above, nests the
    /// second and third grids in splitContainerControl2 inside panel 2 of splitContainerControl1,
    /// and makes simpleExit the cancel button, so Escape takes the non-save path.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineEditorDialog));
        this.colKD_PRD = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridControlDetailPembelian = new DevExpress.XtraGrid.GridControl();
        this.gridViewDetailPembelian = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colNoUrut = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colNoTransaksi = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colJenis = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKategori = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKD_GDG = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colNamaBarang = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colQTY = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEdit_DecimalMask = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colSatuan = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemComboBox_Satuan = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.colHarga = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEdit_Harga = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colJumlah = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTipeGrid = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKodeKasir = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKonversi = new DevExpress.XtraGrid.Columns.GridColumn();
        this.simpleExit = new DevExpress.XtraEditors.SimpleButton();
        this.simpleOK = new DevExpress.XtraEditors.SimpleButton();
        this.simpleButton_Hapus = new DevExpress.XtraEditors.SimpleButton();
        this.simpleButton_Detail = new DevExpress.XtraEditors.SimpleButton();
        this.labelControl_Ref = new DevExpress.XtraEditors.LabelControl();
        this.textEdit_ref = new DevExpress.XtraEditors.TextEdit();
        this.textEdit_Harga_Net = new DevExpress.XtraEditors.TextEdit();
        this.labelControl_subTotal = new DevExpress.XtraEditors.LabelControl();
        this.textEdit_GrandTotal = new DevExpress.XtraEditors.TextEdit();
        this.labelControl2_GT = new DevExpress.XtraEditors.LabelControl();
        this.gridControl_Detail_Coa = new DevExpress.XtraGrid.GridControl();
        this.gridView_Detail_Coa = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colNo_Urut = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colNoTransaksi_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colJenis_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKategori_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colStatus_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colGudang_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKD_AC = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colNAMA_AC = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colQty_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEditQtyCoa = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colSatuan_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemComboBoxSatuanCoa = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.colHarga_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEditHargaCoa = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colJumlah_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTipeGrid_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKodeKasir_Coa = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gridControlPPN = new DevExpress.XtraGrid.GridControl();
        this.gridViewPPN = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colNoUrut_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colNoTransaksi_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colJenis_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKategori_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colStatus_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colGudang_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colID_Type = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colNama_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colQty_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEditQtyPPN = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colSatuan_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemComboBoxSatuanPPN = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.colHarga_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemTextEditHargaPPN = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colJumlah_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTipeGrid_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colKodeKasir_PPN = new DevExpress.XtraGrid.Columns.GridColumn();
        this.simpleButton_Delete_Coa = new DevExpress.XtraEditors.SimpleButton();
        this.simpleButton_DeletePPN = new DevExpress.XtraEditors.SimpleButton();
        this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
        this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
        this.emptyUraianBarang = new DevExpress.XtraLayout.EmptySpaceItem();
        this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        ((System.ComponentModel.ISupportInitialize)(this.gridControlDetailPembelian)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewDetailPembelian)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_DecimalMask)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Satuan)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Harga)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEdit_ref.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEdit_Harga_Net.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEdit_GrandTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl_Detail_Coa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView_Detail_Coa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditQtyCoa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSatuanCoa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditHargaCoa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControlPPN)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewPPN)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditQtyPPN)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSatuanPPN)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditHargaPPN)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
        this.splitContainerControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
        this.splitContainerControl2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.emptyUraianBarang)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
        this.SuspendLayout();
        // 
        // colKD_PRD
        // 
        this.colKD_PRD.AppearanceHeader.Options.UseTextOptions = true;
        this.colKD_PRD.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colKD_PRD.Caption = StringResolver.Resolve(-1292662269);
        this.colKD_PRD.FieldName = StringResolver.Resolve(-1292658218);
        this.colKD_PRD.Name = StringResolver.Resolve(-1292060116);
        this.colKD_PRD.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colKD_PRD.OptionsFilter.AllowAutoFilter = false;
        this.colKD_PRD.OptionsFilter.AllowFilter = false;
        this.colKD_PRD.Visible = true;
        this.colKD_PRD.VisibleIndex = 0;
        this.colKD_PRD.Width = 78;
        // 
        // gridControlDetailPembelian
        // 
        this.gridControlDetailPembelian.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControlDetailPembelian.Location = new System.Drawing.Point(3, 3);
        this.gridControlDetailPembelian.MainView = this.gridViewDetailPembelian;
        this.gridControlDetailPembelian.Name = StringResolver.Resolve(-1292651947);
        this.gridControlDetailPembelian.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit_DecimalMask,
            this.repositoryItemComboBox_Satuan,
            this.repositoryItemTextEdit_Harga});
        this.gridControlDetailPembelian.Size = new System.Drawing.Size(713, 112);
        this.gridControlDetailPembelian.TabIndex = 0;
        this.gridControlDetailPembelian.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDetailPembelian});
        this.gridControlDetailPembelian.Enter += new System.EventHandler(this.gridControlDetailPembelian_Enter);
        this.gridControlDetailPembelian.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlDetailPembelian_KeyDown);
        this.gridControlDetailPembelian.Leave += new System.EventHandler(this.gridControlDetailPembelian_Leave);
        // 
        // gridViewDetailPembelian
        // 
        this.gridViewDetailPembelian.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNoUrut,
            this.colNoTransaksi,
            this.colJenis,
            this.colKategori,
            this.colStatus,
            this.colKD_GDG,
            this.colKD_PRD,
            this.colNamaBarang,
            this.colQTY,
            this.colSatuan,
            this.colHarga,
            this.colJumlah,
            this.colTipeGrid,
            this.colKodeKasir,
            this.colKonversi});
        this.gridViewDetailPembelian.GridControl = this.gridControlDetailPembelian;
        this.gridViewDetailPembelian.Name = StringResolver.Resolve(-1292807544);
        this.gridViewDetailPembelian.OptionsSelection.MultiSelect = true;
        this.gridViewDetailPembelian.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.gridViewDetailPembelian.OptionsView.ShowGroupPanel = false;
        this.gridViewDetailPembelian.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewDetailPembelian_PopupMenuShowing);
        this.gridViewDetailPembelian.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewDetailPembelian_SelectionChanged);
        this.gridViewDetailPembelian.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewDetailPembelian_InitNewRow);
        this.gridViewDetailPembelian.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDetailPembelian_FocusedRowChanged);
        this.gridViewDetailPembelian.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDetailPembelian_CellValueChanged);
        this.gridViewDetailPembelian.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDetailPembelian_CellValueChanging);
        this.gridViewDetailPembelian.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewDetailPembelian_InvalidRowException);
        this.gridViewDetailPembelian.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewDetailPembelian_ValidateRow);
        this.gridViewDetailPembelian.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewDetailPembelian_RowUpdated);
        this.gridViewDetailPembelian.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewDetailPembelian_ValidatingEditor);
        // 
        // colNoUrut
        // 
        this.colNoUrut.Caption = StringResolver.Resolve(-1292813052);
        this.colNoUrut.FieldName = StringResolver.Resolve(-1292813052);
        this.colNoUrut.Name = StringResolver.Resolve(-1292791914);
        this.colNoUrut.Width = 20;
        // 
        // colNoTransaksi
        // 
        this.colNoTransaksi.Caption = StringResolver.Resolve(-1292233167);
        this.colNoTransaksi.FieldName = StringResolver.Resolve(-1292233167);
        this.colNoTransaksi.Name = StringResolver.Resolve(-1292059712);
        this.colNoTransaksi.Width = 62;
        // 
        // colJenis
        // 
        this.colJenis.Caption = StringResolver.Resolve(-1292658103);
        this.colJenis.FieldName = StringResolver.Resolve(-1292658103);
        this.colJenis.Name = StringResolver.Resolve(-1292059682);
        // 
        // colKategori
        // 
        this.colKategori.Caption = StringResolver.Resolve(-1292819850);
        this.colKategori.FieldName = StringResolver.Resolve(-1292819850);
        this.colKategori.Name = StringResolver.Resolve(-1292059666);
        // 
        // colStatus
        // 
        this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
        this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colStatus.Caption = StringResolver.Resolve(-1292789343);
        this.colStatus.FieldName = StringResolver.Resolve(-1292789343);
        this.colStatus.Name = StringResolver.Resolve(-1292635963);
        this.colStatus.Width = 25;
        // 
        // colKD_GDG
        // 
        this.colKD_GDG.AppearanceHeader.Options.UseTextOptions = true;
        this.colKD_GDG.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colKD_GDG.Caption = StringResolver.Resolve(-1292764032);
        this.colKD_GDG.FieldName = StringResolver.Resolve(-1292764032);
        this.colKD_GDG.Name = StringResolver.Resolve(-1292886574);
        this.colKD_GDG.Width = 25;
        // 
        // colNamaBarang
        // 
        this.colNamaBarang.AppearanceHeader.Options.UseTextOptions = true;
        this.colNamaBarang.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colNamaBarang.Caption = StringResolver.Resolve(-1292651578);
        this.colNamaBarang.FieldName = StringResolver.Resolve(-1292782629);
        this.colNamaBarang.Name = StringResolver.Resolve(-1292651568);
        this.colNamaBarang.OptionsColumn.AllowEdit = false;
        this.colNamaBarang.OptionsColumn.AllowFocus = false;
        this.colNamaBarang.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colNamaBarang.OptionsColumn.ReadOnly = true;
        this.colNamaBarang.OptionsFilter.AllowAutoFilter = false;
        this.colNamaBarang.OptionsFilter.AllowFilter = false;
        this.colNamaBarang.Visible = true;
        this.colNamaBarang.VisibleIndex = 1;
        this.colNamaBarang.Width = 166;
        // 
        // colQTY
        // 
        this.colQTY.AppearanceHeader.Options.UseTextOptions = true;
        this.colQTY.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colQTY.Caption = StringResolver.Resolve(-1292803198);
        this.colQTY.ColumnEdit = this.repositoryItemTextEdit_DecimalMask;
        this.colQTY.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.colQTY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colQTY.FieldName = StringResolver.Resolve(-1292803198);
        this.colQTY.Name = StringResolver.Resolve(-1292059664);
        this.colQTY.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colQTY.OptionsFilter.AllowAutoFilter = false;
        this.colQTY.OptionsFilter.AllowFilter = false;
        this.colQTY.Visible = true;
        this.colQTY.VisibleIndex = 2;
        this.colQTY.Width = 62;
        // 
        // repositoryItemTextEdit_DecimalMask
        // 
        this.repositoryItemTextEdit_DecimalMask.AutoHeight = false;
        this.repositoryItemTextEdit_DecimalMask.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.repositoryItemTextEdit_DecimalMask.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repositoryItemTextEdit_DecimalMask.Mask.EditMask = StringResolver.Resolve(-1292826732);
        this.repositoryItemTextEdit_DecimalMask.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.repositoryItemTextEdit_DecimalMask.Name = StringResolver.Resolve(-1292651647);
        // 
        // colSatuan
        // 
        this.colSatuan.AppearanceHeader.Options.UseTextOptions = true;
        this.colSatuan.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colSatuan.Caption = StringResolver.Resolve(-1292763996);
        this.colSatuan.ColumnEdit = this.repositoryItemComboBox_Satuan;
        this.colSatuan.FieldName = StringResolver.Resolve(-1292763996);
        this.colSatuan.Name = StringResolver.Resolve(-1292886614);
        this.colSatuan.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colSatuan.OptionsFilter.AllowAutoFilter = false;
        this.colSatuan.OptionsFilter.AllowFilter = false;
        this.colSatuan.Visible = true;
        this.colSatuan.VisibleIndex = 3;
        this.colSatuan.Width = 72;
        // 
        // repositoryItemComboBox_Satuan
        // 
        this.repositoryItemComboBox_Satuan.AutoHeight = false;
        this.repositoryItemComboBox_Satuan.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemComboBox_Satuan.Name = StringResolver.Resolve(-1292874929);
        // 
        // colHarga
        // 
        this.colHarga.AppearanceHeader.Options.UseTextOptions = true;
        this.colHarga.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colHarga.Caption = StringResolver.Resolve(-1292764141);
        this.colHarga.ColumnEdit = this.repositoryItemTextEdit_Harga;
        this.colHarga.FieldName = StringResolver.Resolve(-1292764141);
        this.colHarga.Name = StringResolver.Resolve(-1292886599);
        this.colHarga.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colHarga.OptionsFilter.AllowAutoFilter = false;
        this.colHarga.OptionsFilter.AllowFilter = false;
        this.colHarga.Visible = true;
        this.colHarga.VisibleIndex = 4;
        this.colHarga.Width = 96;
        // 
        // repositoryItemTextEdit_Harga
        // 
        this.repositoryItemTextEdit_Harga.AutoHeight = false;
        this.repositoryItemTextEdit_Harga.Name = StringResolver.Resolve(-1292059753);
        // 
        // colJumlah
        // 
        this.colJumlah.AppearanceHeader.Options.UseTextOptions = true;
        this.colJumlah.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colJumlah.Caption = StringResolver.Resolve(-1292790349);
        this.colJumlah.FieldName = StringResolver.Resolve(-1292790349);
        this.colJumlah.Name = StringResolver.Resolve(-1292874968);
        this.colJumlah.OptionsColumn.AllowEdit = false;
        this.colJumlah.OptionsColumn.AllowFocus = false;
        this.colJumlah.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colJumlah.OptionsColumn.ReadOnly = true;
        this.colJumlah.OptionsFilter.AllowAutoFilter = false;
        this.colJumlah.OptionsFilter.AllowFilter = false;
        this.colJumlah.Visible = true;
        this.colJumlah.VisibleIndex = 5;
        this.colJumlah.Width = 100;
        // 
        // colTipeGrid
        // 
        this.colTipeGrid.Caption = StringResolver.Resolve(-1292801657);
        this.colTipeGrid.FieldName = StringResolver.Resolve(-1292801657);
        this.colTipeGrid.Name = StringResolver.Resolve(-1292886697);
        // 
        // colKodeKasir
        // 
        this.colKodeKasir.Caption = StringResolver.Resolve(-1292059738);
        this.colKodeKasir.FieldName = StringResolver.Resolve(-1292005421);
        this.colKodeKasir.Name = StringResolver.Resolve(-1292059738);
        // 
        // colKonversi
        // 
        this.colKonversi.Caption = StringResolver.Resolve(-1292196189);
        this.colKonversi.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.colKonversi.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colKonversi.FieldName = StringResolver.Resolve(-1292202894);
        this.colKonversi.Name = StringResolver.Resolve(-1292196162);
        this.colKonversi.OptionsColumn.AllowEdit = false;
        this.colKonversi.OptionsColumn.ReadOnly = true;
        // 
        // simpleExit
        // 
        this.simpleExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.simpleExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.simpleExit.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Resolve(-1292820174))));
        this.simpleExit.Location = new System.Drawing.Point(641, 545);
        this.simpleExit.Name = StringResolver.Resolve(-1292825069);
        this.simpleExit.Size = new System.Drawing.Size(84, 24);
        this.simpleExit.TabIndex = 8;
        this.simpleExit.Text = StringResolver.Resolve(-1292806758);
        this.simpleExit.Click += new System.EventHandler(this.simpleExit_Click);
        // 
        // simpleOK
        // 
        this.simpleOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.simpleOK.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Resolve(-1292816685))));
        this.simpleOK.Location = new System.Drawing.Point(552, 545);
        this.simpleOK.Name = StringResolver.Resolve(-1292825510);
        this.simpleOK.Size = new System.Drawing.Size(84, 24);
        this.simpleOK.TabIndex = 7;
        this.simpleOK.Text = StringResolver.Resolve(-1292825494);
        this.simpleOK.Click += new System.EventHandler(this.simpleOK_Click);
        // 
        // simpleButton_Hapus
        // 
        this.simpleButton_Hapus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.simpleButton_Hapus.Location = new System.Drawing.Point(3, 121);
        this.simpleButton_Hapus.Name = StringResolver.Resolve(-1292794851);
        this.simpleButton_Hapus.Size = new System.Drawing.Size(81, 23);
        this.simpleButton_Hapus.TabIndex = 1;
        this.simpleButton_Hapus.TabStop = false;
        this.simpleButton_Hapus.Text = StringResolver.Resolve(-1292794826);
        this.simpleButton_Hapus.Click += new System.EventHandler(this.simpleButton_Hapus_Click);
        // 
        // simpleButton_Detail
        // 
        this.simpleButton_Detail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.simpleButton_Detail.Location = new System.Drawing.Point(90, 121);
        this.simpleButton_Detail.Name = StringResolver.Resolve(-1292191360);
        this.simpleButton_Detail.Size = new System.Drawing.Size(81, 23);
        this.simpleButton_Detail.TabIndex = 2;
        this.simpleButton_Detail.TabStop = false;
        this.simpleButton_Detail.Text = StringResolver.Resolve(-1292576022);
        this.simpleButton_Detail.Click += new System.EventHandler(this.simpleButton_Detail_Click);
        // 
        // labelControl_Ref
        // 
        this.labelControl_Ref.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelControl_Ref.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl_Ref.Location = new System.Drawing.Point(17, 15);
        this.labelControl_Ref.Name = StringResolver.Resolve(-1292875080);
        this.labelControl_Ref.Size = new System.Drawing.Size(76, 13);
        this.labelControl_Ref.TabIndex = 0;
        this.labelControl_Ref.Text = StringResolver.Resolve(-1292801156);
        // 
        // textEdit_ref
        // 
        this.textEdit_ref.Location = new System.Drawing.Point(99, 12);
        this.textEdit_ref.Name = StringResolver.Resolve(-1292800560);
        this.textEdit_ref.Properties.ReadOnly = true;
        this.textEdit_ref.Properties.ValidateOnEnterKey = true;
        this.textEdit_ref.Size = new System.Drawing.Size(139, 20);
        this.textEdit_ref.TabIndex = 1;
        this.textEdit_ref.TabStop = false;
        // 
        // textEdit_Harga_Net
        // 
        this.textEdit_Harga_Net.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.textEdit_Harga_Net.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textEdit_Harga_Net.Location = new System.Drawing.Point(600, 493);
        this.textEdit_Harga_Net.Name = StringResolver.Resolve(-1292782675);
        this.textEdit_Harga_Net.Properties.Appearance.Options.UseTextOptions = true;
        this.textEdit_Harga_Net.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.textEdit_Harga_Net.Properties.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.textEdit_Harga_Net.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textEdit_Harga_Net.Properties.Mask.EditMask = StringResolver.Resolve(-1292826732);
        this.textEdit_Harga_Net.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.textEdit_Harga_Net.Properties.ReadOnly = true;
        this.textEdit_Harga_Net.Size = new System.Drawing.Size(125, 20);
        this.textEdit_Harga_Net.TabIndex = 4;
        this.textEdit_Harga_Net.TabStop = false;
        // 
        // labelControl_subTotal
        // 
        this.labelControl_subTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl_subTotal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelControl_subTotal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl_subTotal.Location = new System.Drawing.Point(437, 496);
        this.labelControl_subTotal.Name = StringResolver.Resolve(-1292059713);
        this.labelControl_subTotal.Size = new System.Drawing.Size(157, 13);
        this.labelControl_subTotal.TabIndex = 3;
        this.labelControl_subTotal.Text = StringResolver.Resolve(-1292059829);
        // 
        // textEdit_GrandTotal
        // 
        this.textEdit_GrandTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.textEdit_GrandTotal.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textEdit_GrandTotal.Location = new System.Drawing.Point(600, 519);
        this.textEdit_GrandTotal.Name = StringResolver.Resolve(-1292059800);
        this.textEdit_GrandTotal.Properties.Appearance.Options.UseTextOptions = true;
        this.textEdit_GrandTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.textEdit_GrandTotal.Properties.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.textEdit_GrandTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.textEdit_GrandTotal.Properties.Mask.EditMask = StringResolver.Resolve(-1292826732);
        this.textEdit_GrandTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.textEdit_GrandTotal.Size = new System.Drawing.Size(125, 20);
        this.textEdit_GrandTotal.TabIndex = 6;
        this.textEdit_GrandTotal.TabStop = false;
        // 
        // labelControl2_GT
        // 
        this.labelControl2_GT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.labelControl2_GT.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.labelControl2_GT.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.labelControl2_GT.Location = new System.Drawing.Point(532, 522);
        this.labelControl2_GT.Name = StringResolver.Resolve(-1292059783);
        this.labelControl2_GT.Size = new System.Drawing.Size(62, 13);
        this.labelControl2_GT.TabIndex = 5;
        this.labelControl2_GT.Text = StringResolver.Resolve(-1292648477);
        // 
        // gridControl_Detail_Coa
        // 
        this.gridControl_Detail_Coa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControl_Detail_Coa.Location = new System.Drawing.Point(3, 3);
        this.gridControl_Detail_Coa.MainView = this.gridView_Detail_Coa;
        this.gridControl_Detail_Coa.Name = StringResolver.Resolve(-1292059889);
        this.gridControl_Detail_Coa.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditQtyCoa,
            this.repositoryItemComboBoxSatuanCoa,
            this.repositoryItemTextEditHargaCoa});
        this.gridControl_Detail_Coa.Size = new System.Drawing.Size(713, 95);
        this.gridControl_Detail_Coa.TabIndex = 1;
        this.gridControl_Detail_Coa.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Detail_Coa});
        this.gridControl_Detail_Coa.Enter += new System.EventHandler(this.gridControl_Detail_Coa_Enter);
        this.gridControl_Detail_Coa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_Detail_Coa_KeyDown);
        this.gridControl_Detail_Coa.Leave += new System.EventHandler(this.gridControl_Detail_Coa_Leave);
        // 
        // gridView_Detail_Coa
        // 
        this.gridView_Detail_Coa.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNo_Urut,
            this.colNoTransaksi_Coa,
            this.colJenis_Coa,
            this.colKategori_Coa,
            this.colStatus_Coa,
            this.colGudang_Coa,
            this.colKD_AC,
            this.colNAMA_AC,
            this.colQty_Coa,
            this.colSatuan_Coa,
            this.colHarga_Coa,
            this.colJumlah_Coa,
            this.colTipeGrid_Coa,
            this.colKodeKasir_Coa});
        this.gridView_Detail_Coa.GridControl = this.gridControl_Detail_Coa;
        this.gridView_Detail_Coa.Name = StringResolver.Resolve(-1292059878);
        this.gridView_Detail_Coa.OptionsSelection.MultiSelect = true;
        this.gridView_Detail_Coa.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.gridView_Detail_Coa.OptionsView.ShowGroupPanel = false;
        this.gridView_Detail_Coa.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_Detail_Coa_PopupMenuShowing);
        this.gridView_Detail_Coa.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_Detail_Coa_SelectionChanged);
        this.gridView_Detail_Coa.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView_Detail_Coa_InitNewRow);
        this.gridView_Detail_Coa.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Detail_Coa_FocusedRowChanged);
        this.gridView_Detail_Coa.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Detail_Coa_CellValueChanged);
        this.gridView_Detail_Coa.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_Detail_Coa_CellValueChanging);
        this.gridView_Detail_Coa.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView_Detail_Coa_InvalidRowException);
        this.gridView_Detail_Coa.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView_Detail_Coa_ValidateRow);
        this.gridView_Detail_Coa.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView_Detail_Coa_RowUpdated);
        this.gridView_Detail_Coa.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_Detail_Coa_ValidatingEditor);
        // 
        // colNo_Urut
        // 
        this.colNo_Urut.Caption = StringResolver.Resolve(-1292813052);
        this.colNo_Urut.FieldName = StringResolver.Resolve(-1292813052);
        this.colNo_Urut.Name = StringResolver.Resolve(-1292059862);
        this.colNo_Urut.Width = 20;
        // 
        // colNoTransaksi_Coa
        // 
        this.colNoTransaksi_Coa.Caption = StringResolver.Resolve(-1292233167);
        this.colNoTransaksi_Coa.FieldName = StringResolver.Resolve(-1292233167);
        this.colNoTransaksi_Coa.Name = StringResolver.Resolve(-1292060475);
        this.colNoTransaksi_Coa.Width = 62;
        // 
        // colJenis_Coa
        // 
        this.colJenis_Coa.Caption = StringResolver.Resolve(-1292658103);
        this.colJenis_Coa.FieldName = StringResolver.Resolve(-1292658103);
        this.colJenis_Coa.Name = StringResolver.Resolve(-1292060453);
        // 
        // colKategori_Coa
        // 
        this.colKategori_Coa.Caption = StringResolver.Resolve(-1292819850);
        this.colKategori_Coa.FieldName = StringResolver.Resolve(-1292819850);
        this.colKategori_Coa.Name = StringResolver.Resolve(-1292060428);
        // 
        // colStatus_Coa
        // 
        this.colStatus_Coa.AppearanceHeader.Options.UseTextOptions = true;
        this.colStatus_Coa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colStatus_Coa.Caption = StringResolver.Resolve(-1292789343);
        this.colStatus_Coa.FieldName = StringResolver.Resolve(-1292789343);
        this.colStatus_Coa.Name = StringResolver.Resolve(-1292060541);
        this.colStatus_Coa.Width = 25;
        // 
        // colGudang_Coa
        // 
        this.colGudang_Coa.AppearanceHeader.Options.UseTextOptions = true;
        this.colGudang_Coa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colGudang_Coa.Caption = StringResolver.Resolve(-1292764032);
        this.colGudang_Coa.FieldName = StringResolver.Resolve(-1292764032);
        this.colGudang_Coa.Name = StringResolver.Resolve(-1292060516);
        this.colGudang_Coa.Width = 25;
        // 
        // colKD_AC
        // 
        this.colKD_AC.AppearanceHeader.Options.UseTextOptions = true;
        this.colKD_AC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colKD_AC.Caption = StringResolver.Resolve(-1292662269);
        this.colKD_AC.FieldName = StringResolver.Resolve(-1292658218);
        this.colKD_AC.Name = StringResolver.Resolve(-1292060489);
        this.colKD_AC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colKD_AC.OptionsFilter.AllowAutoFilter = false;
        this.colKD_AC.OptionsFilter.AllowFilter = false;
        this.colKD_AC.Visible = true;
        this.colKD_AC.VisibleIndex = 0;
        this.colKD_AC.Width = 78;
        // 
        // colNAMA_AC
        // 
        this.colNAMA_AC.AppearanceHeader.Options.UseTextOptions = true;
        this.colNAMA_AC.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colNAMA_AC.Caption = StringResolver.Resolve(-1292652476);
        this.colNAMA_AC.FieldName = StringResolver.Resolve(-1292782629);
        this.colNAMA_AC.Name = StringResolver.Resolve(-1292060599);
        this.colNAMA_AC.OptionsColumn.AllowEdit = false;
        this.colNAMA_AC.OptionsColumn.AllowFocus = false;
        this.colNAMA_AC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colNAMA_AC.OptionsColumn.ReadOnly = true;
        this.colNAMA_AC.OptionsFilter.AllowAutoFilter = false;
        this.colNAMA_AC.OptionsFilter.AllowFilter = false;
        this.colNAMA_AC.Visible = true;
        this.colNAMA_AC.VisibleIndex = 1;
        this.colNAMA_AC.Width = 166;
        // 
        // colQty_Coa
        // 
        this.colQty_Coa.AppearanceHeader.Options.UseTextOptions = true;
        this.colQty_Coa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colQty_Coa.Caption = StringResolver.Resolve(-1292803198);
        this.colQty_Coa.ColumnEdit = this.repositoryItemTextEditQtyCoa;
        this.colQty_Coa.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.colQty_Coa.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colQty_Coa.FieldName = StringResolver.Resolve(-1292803198);
        this.colQty_Coa.Name = StringResolver.Resolve(-1292060576);
        this.colQty_Coa.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colQty_Coa.OptionsFilter.AllowAutoFilter = false;
        this.colQty_Coa.OptionsFilter.AllowFilter = false;
        this.colQty_Coa.Visible = true;
        this.colQty_Coa.VisibleIndex = 2;
        this.colQty_Coa.Width = 62;
        // 
        // repositoryItemTextEditQtyCoa
        // 
        this.repositoryItemTextEditQtyCoa.AutoHeight = false;
        this.repositoryItemTextEditQtyCoa.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.repositoryItemTextEditQtyCoa.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repositoryItemTextEditQtyCoa.Mask.EditMask = StringResolver.Resolve(-1292826732);
        this.repositoryItemTextEditQtyCoa.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.repositoryItemTextEditQtyCoa.Name = StringResolver.Resolve(-1292060672);
        // 
        // colSatuan_Coa
        // 
        this.colSatuan_Coa.AppearanceHeader.Options.UseTextOptions = true;
        this.colSatuan_Coa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colSatuan_Coa.Caption = StringResolver.Resolve(-1292763996);
        this.colSatuan_Coa.ColumnEdit = this.repositoryItemComboBoxSatuanCoa;
        this.colSatuan_Coa.FieldName = StringResolver.Resolve(-1292763996);
        this.colSatuan_Coa.Name = StringResolver.Resolve(-1292060635);
        this.colSatuan_Coa.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colSatuan_Coa.OptionsFilter.AllowAutoFilter = false;
        this.colSatuan_Coa.OptionsFilter.AllowFilter = false;
        this.colSatuan_Coa.Visible = true;
        this.colSatuan_Coa.VisibleIndex = 3;
        this.colSatuan_Coa.Width = 72;
        // 
        // repositoryItemComboBoxSatuanCoa
        // 
        this.repositoryItemComboBoxSatuanCoa.AutoHeight = false;
        this.repositoryItemComboBoxSatuanCoa.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemComboBoxSatuanCoa.Name = StringResolver.Resolve(-1292652096);
        // 
        // colHarga_Coa
        // 
        this.colHarga_Coa.AppearanceHeader.Options.UseTextOptions = true;
        this.colHarga_Coa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colHarga_Coa.Caption = StringResolver.Resolve(-1292764141);
        this.colHarga_Coa.ColumnEdit = this.repositoryItemTextEditHargaCoa;
        this.colHarga_Coa.FieldName = StringResolver.Resolve(-1292764141);
        this.colHarga_Coa.Name = StringResolver.Resolve(-1292060610);
        this.colHarga_Coa.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colHarga_Coa.OptionsFilter.AllowAutoFilter = false;
        this.colHarga_Coa.OptionsFilter.AllowFilter = false;
        this.colHarga_Coa.Visible = true;
        this.colHarga_Coa.VisibleIndex = 4;
        this.colHarga_Coa.Width = 96;
        // 
        // repositoryItemTextEditHargaCoa
        // 
        this.repositoryItemTextEditHargaCoa.AutoHeight = false;
        this.repositoryItemTextEditHargaCoa.Name = StringResolver.Resolve(-1292060214);
        // 
        // colJumlah_Coa
        // 
        this.colJumlah_Coa.AppearanceHeader.Options.UseTextOptions = true;
        this.colJumlah_Coa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colJumlah_Coa.Caption = StringResolver.Resolve(-1292790349);
        this.colJumlah_Coa.FieldName = StringResolver.Resolve(-1292790349);
        this.colJumlah_Coa.Name = StringResolver.Resolve(-1292060197);
        this.colJumlah_Coa.OptionsColumn.AllowEdit = false;
        this.colJumlah_Coa.OptionsColumn.AllowFocus = false;
        this.colJumlah_Coa.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colJumlah_Coa.OptionsColumn.ReadOnly = true;
        this.colJumlah_Coa.OptionsFilter.AllowAutoFilter = false;
        this.colJumlah_Coa.OptionsFilter.AllowFilter = false;
        this.colJumlah_Coa.Visible = true;
        this.colJumlah_Coa.VisibleIndex = 5;
        this.colJumlah_Coa.Width = 100;
        // 
        // colTipeGrid_Coa
        // 
        this.colTipeGrid_Coa.Caption = StringResolver.Resolve(-1292801657);
        this.colTipeGrid_Coa.FieldName = StringResolver.Resolve(-1292801657);
        this.colTipeGrid_Coa.Name = StringResolver.Resolve(-1292060169);
        // 
        // colKodeKasir_Coa
        // 
        this.colKodeKasir_Coa.Caption = StringResolver.Resolve(-1292060285);
        this.colKodeKasir_Coa.FieldName = StringResolver.Resolve(-1292005421);
        this.colKodeKasir_Coa.Name = StringResolver.Resolve(-1292060285);
        // 
        // gridControlPPN
        // 
        this.gridControlPPN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.gridControlPPN.Location = new System.Drawing.Point(3, 2);
        this.gridControlPPN.MainView = this.gridViewPPN;
        this.gridControlPPN.Name = StringResolver.Resolve(-1292060250);
        this.gridControlPPN.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditQtyPPN,
            this.repositoryItemComboBoxSatuanPPN,
            this.repositoryItemTextEditHargaPPN});
        this.gridControlPPN.Size = new System.Drawing.Size(713, 83);
        this.gridControlPPN.TabIndex = 0;
        this.gridControlPPN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPPN});
        this.gridControlPPN.Enter += new System.EventHandler(this.gridControlPPN_Enter);
        this.gridControlPPN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlPPN_KeyDown);
        this.gridControlPPN.Leave += new System.EventHandler(this.gridControlPPN_Leave);
        // 
        // gridViewPPN
        // 
        this.gridViewPPN.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNoUrut_PPN,
            this.colNoTransaksi_PPN,
            this.colJenis_PPN,
            this.colKategori_PPN,
            this.colStatus_PPN,
            this.colGudang_PPN,
            this.colID_Type,
            this.colNama_PPN,
            this.colQty_PPN,
            this.colSatuan_PPN,
            this.colHarga_PPN,
            this.colJumlah_PPN,
            this.colTipeGrid_PPN,
            this.colKodeKasir_PPN});
        this.gridViewPPN.GridControl = this.gridControlPPN;
        this.gridViewPPN.Name = StringResolver.Resolve(-1292652257);
        this.gridViewPPN.OptionsSelection.MultiSelect = true;
        this.gridViewPPN.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.gridViewPPN.OptionsView.ShowGroupPanel = false;
        this.gridViewPPN.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewPPN_PopupMenuShowing);
        this.gridViewPPN.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewPPN_SelectionChanged);
        this.gridViewPPN.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewPPN_InitNewRow);
        this.gridViewPPN.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPPN_FocusedRowChanged);
        this.gridViewPPN.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewPPN_CellValueChanged);
        this.gridViewPPN.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewPPN_CellValueChanging);
        this.gridViewPPN.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewPPN_InvalidRowException);
        this.gridViewPPN.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewPPN_ValidateRow);
        this.gridViewPPN.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridViewPPN_RowUpdated);
        this.gridViewPPN.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewPPN_ValidatingEditor);
        // 
        // colNoUrut_PPN
        // 
        this.colNoUrut_PPN.Caption = StringResolver.Resolve(-1292813052);
        this.colNoUrut_PPN.FieldName = StringResolver.Resolve(-1292813052);
        this.colNoUrut_PPN.Name = StringResolver.Resolve(-1292060235);
        this.colNoUrut_PPN.Width = 20;
        // 
        // colNoTransaksi_PPN
        // 
        this.colNoTransaksi_PPN.Caption = StringResolver.Resolve(-1292233167);
        this.colNoTransaksi_PPN.FieldName = StringResolver.Resolve(-1292233167);
        this.colNoTransaksi_PPN.Name = StringResolver.Resolve(-1292060340);
        this.colNoTransaksi_PPN.Width = 62;
        // 
        // colJenis_PPN
        // 
        this.colJenis_PPN.Caption = StringResolver.Resolve(-1292658103);
        this.colJenis_PPN.FieldName = StringResolver.Resolve(-1292658103);
        this.colJenis_PPN.Name = StringResolver.Resolve(-1292060313);
        // 
        // colKategori_PPN
        // 
        this.colKategori_PPN.Caption = StringResolver.Resolve(-1292819850);
        this.colKategori_PPN.FieldName = StringResolver.Resolve(-1292819850);
        this.colKategori_PPN.Name = StringResolver.Resolve(-1292060304);
        // 
        // colStatus_PPN
        // 
        this.colStatus_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colStatus_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colStatus_PPN.Caption = StringResolver.Resolve(-1292789343);
        this.colStatus_PPN.FieldName = StringResolver.Resolve(-1292789343);
        this.colStatus_PPN.Name = StringResolver.Resolve(-1292060401);
        this.colStatus_PPN.Width = 25;
        // 
        // colGudang_PPN
        // 
        this.colGudang_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colGudang_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colGudang_PPN.Caption = StringResolver.Resolve(-1292764032);
        this.colGudang_PPN.FieldName = StringResolver.Resolve(-1292764032);
        this.colGudang_PPN.Name = StringResolver.Resolve(-1292060392);
        this.colGudang_PPN.Width = 25;
        // 
        // colID_Type
        // 
        this.colID_Type.AppearanceHeader.Options.UseTextOptions = true;
        this.colID_Type.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colID_Type.Caption = StringResolver.Resolve(-1292662269);
        this.colID_Type.FieldName = StringResolver.Resolve(-1292658218);
        this.colID_Type.Name = StringResolver.Resolve(-1292060365);
        this.colID_Type.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colID_Type.OptionsFilter.AllowAutoFilter = false;
        this.colID_Type.OptionsFilter.AllowFilter = false;
        this.colID_Type.Visible = true;
        this.colID_Type.VisibleIndex = 0;
        this.colID_Type.Width = 78;
        // 
        // colNama_PPN
        // 
        this.colNama_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colNama_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colNama_PPN.Caption = StringResolver.Resolve(-1292648714);
        this.colNama_PPN.FieldName = StringResolver.Resolve(-1292782629);
        this.colNama_PPN.Name = StringResolver.Resolve(-1292065067);
        this.colNama_PPN.OptionsColumn.AllowEdit = false;
        this.colNama_PPN.OptionsColumn.AllowFocus = false;
        this.colNama_PPN.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colNama_PPN.OptionsColumn.ReadOnly = true;
        this.colNama_PPN.OptionsFilter.AllowAutoFilter = false;
        this.colNama_PPN.OptionsFilter.AllowFilter = false;
        this.colNama_PPN.Visible = true;
        this.colNama_PPN.VisibleIndex = 1;
        this.colNama_PPN.Width = 166;
        // 
        // colQty_PPN
        // 
        this.colQty_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colQty_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colQty_PPN.Caption = StringResolver.Resolve(-1292803198);
        this.colQty_PPN.ColumnEdit = this.repositoryItemTextEditQtyPPN;
        this.colQty_PPN.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.colQty_PPN.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colQty_PPN.FieldName = StringResolver.Resolve(-1292803198);
        this.colQty_PPN.Name = StringResolver.Resolve(-1292065044);
        this.colQty_PPN.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colQty_PPN.OptionsFilter.AllowAutoFilter = false;
        this.colQty_PPN.OptionsFilter.AllowFilter = false;
        this.colQty_PPN.Visible = true;
        this.colQty_PPN.VisibleIndex = 2;
        this.colQty_PPN.Width = 62;
        // 
        // repositoryItemTextEditQtyPPN
        // 
        this.repositoryItemTextEditQtyPPN.AutoHeight = false;
        this.repositoryItemTextEditQtyPPN.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
        this.repositoryItemTextEditQtyPPN.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repositoryItemTextEditQtyPPN.Mask.EditMask = StringResolver.Resolve(-1292826732);
        this.repositoryItemTextEditQtyPPN.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.repositoryItemTextEditQtyPPN.Name = StringResolver.Resolve(-1292661779);
        // 
        // colSatuan_PPN
        // 
        this.colSatuan_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colSatuan_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colSatuan_PPN.Caption = StringResolver.Resolve(-1292763996);
        this.colSatuan_PPN.ColumnEdit = this.repositoryItemComboBoxSatuanPPN;
        this.colSatuan_PPN.FieldName = StringResolver.Resolve(-1292763996);
        this.colSatuan_PPN.Name = StringResolver.Resolve(-1292065140);
        this.colSatuan_PPN.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colSatuan_PPN.OptionsFilter.AllowAutoFilter = false;
        this.colSatuan_PPN.OptionsFilter.AllowFilter = false;
        this.colSatuan_PPN.Visible = true;
        this.colSatuan_PPN.VisibleIndex = 3;
        this.colSatuan_PPN.Width = 72;
        // 
        // repositoryItemComboBoxSatuanPPN
        // 
        this.repositoryItemComboBoxSatuanPPN.AutoHeight = false;
        this.repositoryItemComboBoxSatuanPPN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemComboBoxSatuanPPN.Name = StringResolver.Resolve(-1292661885);
        // 
        // colHarga_PPN
        // 
        this.colHarga_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colHarga_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colHarga_PPN.Caption = StringResolver.Resolve(-1292764141);
        this.colHarga_PPN.ColumnEdit = this.repositoryItemTextEditHargaPPN;
        this.colHarga_PPN.FieldName = StringResolver.Resolve(-1292764141);
        this.colHarga_PPN.Name = StringResolver.Resolve(-1292065127);
        this.colHarga_PPN.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colHarga_PPN.OptionsFilter.AllowAutoFilter = false;
        this.colHarga_PPN.OptionsFilter.AllowFilter = false;
        this.colHarga_PPN.Visible = true;
        this.colHarga_PPN.VisibleIndex = 4;
        this.colHarga_PPN.Width = 96;
        // 
        // repositoryItemTextEditHargaPPN
        // 
        this.repositoryItemTextEditHargaPPN.AutoHeight = false;
        this.repositoryItemTextEditHargaPPN.Name = StringResolver.Resolve(-1292065099);
        // 
        // colJumlah_PPN
        // 
        this.colJumlah_PPN.AppearanceHeader.Options.UseTextOptions = true;
        this.colJumlah_PPN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colJumlah_PPN.Caption = StringResolver.Resolve(-1292790349);
        this.colJumlah_PPN.FieldName = StringResolver.Resolve(-1292790349);
        this.colJumlah_PPN.Name = StringResolver.Resolve(-1292065214);
        this.colJumlah_PPN.OptionsColumn.AllowEdit = false;
        this.colJumlah_PPN.OptionsColumn.AllowFocus = false;
        this.colJumlah_PPN.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colJumlah_PPN.OptionsColumn.ReadOnly = true;
        this.colJumlah_PPN.OptionsFilter.AllowAutoFilter = false;
        this.colJumlah_PPN.OptionsFilter.AllowFilter = false;
        this.colJumlah_PPN.Visible = true;
        this.colJumlah_PPN.VisibleIndex = 5;
        this.colJumlah_PPN.Width = 100;
        // 
        // colTipeGrid_PPN
        // 
        this.colTipeGrid_PPN.Caption = StringResolver.Resolve(-1292801657);
        this.colTipeGrid_PPN.FieldName = StringResolver.Resolve(-1292801657);
        this.colTipeGrid_PPN.Name = StringResolver.Resolve(-1292065186);
        // 
        // colKodeKasir_PPN
        // 
        this.colKodeKasir_PPN.Caption = StringResolver.Resolve(-1292065174);
        this.colKodeKasir_PPN.FieldName = StringResolver.Resolve(-1292005421);
        this.colKodeKasir_PPN.Name = StringResolver.Resolve(-1292065174);
        // 
        // simpleButton_Delete_Coa
        // 
        this.simpleButton_Delete_Coa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.simpleButton_Delete_Coa.Location = new System.Drawing.Point(3, 104);
        this.simpleButton_Delete_Coa.Name = StringResolver.Resolve(-1292065279);
        this.simpleButton_Delete_Coa.Size = new System.Drawing.Size(81, 23);
        this.simpleButton_Delete_Coa.TabIndex = 0;
        this.simpleButton_Delete_Coa.TabStop = false;
        this.simpleButton_Delete_Coa.Text = StringResolver.Resolve(-1292794826);
        this.simpleButton_Delete_Coa.Click += new System.EventHandler(this.simpleButton_Delete_Coa_Click);
        // 
        // simpleButton_DeletePPN
        // 
        this.simpleButton_DeletePPN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.simpleButton_DeletePPN.Location = new System.Drawing.Point(3, 91);
        this.simpleButton_DeletePPN.Name = StringResolver.Resolve(-1292065256);
        this.simpleButton_DeletePPN.Size = new System.Drawing.Size(81, 23);
        this.simpleButton_DeletePPN.TabIndex = 1;
        this.simpleButton_DeletePPN.TabStop = false;
        this.simpleButton_DeletePPN.Text = StringResolver.Resolve(-1292794826);
        this.simpleButton_DeletePPN.Click += new System.EventHandler(this.simpleButton_DeletePPN_Click);
        // 
        // splitContainerControl1
        // 
        this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
        this.splitContainerControl1.Horizontal = false;
        this.splitContainerControl1.Location = new System.Drawing.Point(6, 38);
        this.splitContainerControl1.Name = StringResolver.Resolve(-1292065229);
        this.splitContainerControl1.Panel1.Controls.Add(this.gridControlDetailPembelian);
        this.splitContainerControl1.Panel1.Controls.Add(this.simpleButton_Detail);
        this.splitContainerControl1.Panel1.Controls.Add(this.simpleButton_Hapus);
        this.splitContainerControl1.Panel1.Text = StringResolver.Resolve(-1292774661);
        this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
        this.splitContainerControl1.Panel2.Text = StringResolver.Resolve(-1292774772);
        this.splitContainerControl1.Size = new System.Drawing.Size(719, 452);
        this.splitContainerControl1.SplitterPosition = 277;
        this.splitContainerControl1.TabIndex = 2;
        this.splitContainerControl1.Text = StringResolver.Resolve(-1292651715);
        // 
        // splitContainerControl2
        // 
        this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
        this.splitContainerControl2.Horizontal = false;
        this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
        this.splitContainerControl2.Name = StringResolver.Resolve(-1292651855);
        this.splitContainerControl2.Panel1.Controls.Add(this.gridControl_Detail_Coa);
        this.splitContainerControl2.Panel1.Controls.Add(this.simpleButton_Delete_Coa);
        this.splitContainerControl2.Panel1.Text = StringResolver.Resolve(-1292774661);
        this.splitContainerControl2.Panel2.Controls.Add(this.gridControlPPN);
        this.splitContainerControl2.Panel2.Controls.Add(this.simpleButton_DeletePPN);
        this.splitContainerControl2.Panel2.Text = StringResolver.Resolve(-1292774772);
        this.splitContainerControl2.Size = new System.Drawing.Size(719, 277);
        this.splitContainerControl2.SplitterPosition = 121;
        this.splitContainerControl2.TabIndex = 0;
        this.splitContainerControl2.Text = StringResolver.Resolve(-1292064812);
        // 
        // emptyUraianBarang
        // 
        this.emptyUraianBarang.AllowHotTrack = false;
        this.emptyUraianBarang.CustomizationFormText = StringResolver.Resolve(-1292064791);
        this.emptyUraianBarang.Location = new System.Drawing.Point(0, 10);
        this.emptyUraianBarang.Name = StringResolver.Resolve(-1292064791);
        this.emptyUraianBarang.Size = new System.Drawing.Size(248, 15);
        this.emptyUraianBarang.Text = StringResolver.Resolve(-1292064791);
        this.emptyUraianBarang.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem1
        // 
        this.emptySpaceItem1.AllowHotTrack = false;
        this.emptySpaceItem1.CustomizationFormText = StringResolver.Resolve(-1292064893);
        this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
        this.emptySpaceItem1.Name = StringResolver.Resolve(-1292064893);
        this.emptySpaceItem1.Size = new System.Drawing.Size(248, 10);
        this.emptySpaceItem1.Text = StringResolver.Resolve(-1292064893);
        this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // LineEditorDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.simpleExit;
        this.ClientSize = new System.Drawing.Size(734, 581);
        this.Controls.Add(this.splitContainerControl1);
        this.Controls.Add(this.textEdit_GrandTotal);
        this.Controls.Add(this.labelControl2_GT);
        this.Controls.Add(this.textEdit_Harga_Net);
        this.Controls.Add(this.labelControl_subTotal);
        this.Controls.Add(this.labelControl_Ref);
        this.Controls.Add(this.textEdit_ref);
        this.Controls.Add(this.simpleExit);
        this.Controls.Add(this.simpleOK);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.Resolve(-1292825111))));
        this.KeyPreview = true;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(750, 619);
        this.Name = StringResolver.Resolve(-1292064867);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringResolver.Resolve(-1292792615);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LineEditorDialog_FormClosing);
        this.Load += new System.EventHandler(this.LineEditorDialog_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LineEditorDialog_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.gridControlDetailPembelian)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewDetailPembelian)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_DecimalMask)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Satuan)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Harga)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEdit_ref.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEdit_Harga_Net.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEdit_GrandTotal.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl_Detail_Coa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView_Detail_Coa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditQtyCoa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSatuanCoa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditHargaCoa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControlPPN)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewPPN)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditQtyPPN)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxSatuanPPN)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditHargaPPN)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
        this.splitContainerControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
        this.splitContainerControl2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.emptyUraianBarang)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
