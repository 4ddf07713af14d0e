/*
 * A modal grid dialog. The caller loads rows of five text columns with AddRow, the user picks a
 * unit per row from a lookup, and the caller reads the edited table back with GetResultTable.
 * Changing a unit cell fills the row's value column through DefaultOptions.aqeg. ShowPicker blocks
 * until the form closes and returns 1 for save, 2 for close (Esc also triggers close through
 * CancelButton), and 0 when the window is closed another way.
 */
using DevExpress.XtraEditors;

using iResLib.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraGrid.Views.Base;

public sealed class ItemPickerForm : XtraForm
{
    /// <summary>
    /// The column names set in InitializeTable must match those used by AddRow, the grid columns'
    /// FieldName values and gvwSatuan_CellValueChanging.
    /// </summary>
    private System.Data.DataTable itemTable = new System.Data.DataTable(StringResolver.sen(-1292780233));
    private DefaultOptions options;
    private int dialogResult;

    public ItemPickerForm()
    {
        InitializeComponent();
        this.dialogResult = 0;
        this.options = new DefaultOptions();

        // Runs after InitializeComponent because aeyl receives cbSatuan, which exists only from
        // then on.
        InitializeTable();
    }


    public int ShowPicker()
    {
        this.ShowDialog();
        return this.dialogResult;
    }

    /// <summary>
    /// inisialisasi tabel
    /// </summary>
    private void InitializeTable()
    {
        this.itemTable.Columns.Add(StringResolver.sen(-1292233144));

        this.itemTable.Columns.Add(StringResolver.sen(-1292807592));
        this.itemTable.Columns.Add(StringResolver.sen(-1292819468));

        this.itemTable.Columns.Add(StringResolver.sen(-1292813240));
        this.itemTable.Columns.Add(StringResolver.sen(-1292812728));


        this.options.aeyl(cbSatuan);
    }

    /// <summary>
    /// pengembalian tabel tarik barang
    /// </summary>
    /// <returns></returns>
    public System.Data.DataTable GetResultTable()
    {
        return this.itemTable;
    }

    /// <summary>
    /// All five values are stored as text. The grid is rebound after every add, so its DataSource
    /// stays this table.
    /// </summary>
    public void AddRow(string key, string code, string unit, string unitValue, string note)
    {
        System.Data.DataRow row = this.itemTable.NewRow();

        row[StringResolver.sen(-1292233144)] = key;
        row[StringResolver.sen(-1292807592)] = code;
        row[StringResolver.sen(-1292819468)] = unit;

        row[StringResolver.sen(-1292813240)] = unitValue;
        row[StringResolver.sen(-1292812728)] = note;

        this.itemTable.Rows.Add(row);
        this.gridSatuan.DataSource = this.itemTable;

        row = null;
    }


    private void SimpanData(object sender, EventArgs e)
    {
        // Reads back the bound table with the user's edits. If AddRow was never called, DataSource
        // was never set and itemTable becomes null.
        this.itemTable = (DataTable)this.gridSatuan.DataSource;
        this.dialogResult = 1;
        this.Close();
    }

    private void TutupData(object sender, EventArgs e)
    {
        this.dialogResult = 2;
        this.Close();
    }

    /// <summary>
    /// A unit change recomputes the value column through options.aqeg. A null new cell value clears
    /// the value column.
    /// </summary>
    private void gvwSatuan_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        // The value column cannot be edited directly, so this handler is the only way the user
        // changes it.
        object value = e.Value;
        string result = string.Empty;
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292819468)))
        {
            result = value == null ? string.Empty : this.options.aqeg(value.ToString());
            this.gvwSatuan.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813240), result);
        }
    }

    private void gvwSatuan_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        // Suppresses the grid's popup menus entirely.
        e.Allow = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer

    private IContainer components;
    private SimpleButton btnSimpan;
    private GridControl gridSatuan;
    private GridView gvwSatuan;
    private GridColumn colKey;
    private GridColumn colCode;
    private GridColumn colUnit;
    private RepositoryItemLookUpEdit cbSatuan;
    private GridColumn colValue;
    private SimpleButton btnTutup;
    private GridColumn colNote;

    /// <summary>
    /// colUnit edits through the cbSatuan lookup, while colCode, colValue and colNote disallow
    /// editing, so unit choice is the user's only direct input.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ItemPickerForm));
        this.btnSimpan = new SimpleButton();
        this.gridSatuan = new GridControl();
        this.gvwSatuan = new GridView();
        this.colKey = new GridColumn();
        this.colCode = new GridColumn();
        this.colUnit = new GridColumn();
        this.cbSatuan = new RepositoryItemLookUpEdit();
        this.colValue = new GridColumn();
        this.colNote = new GridColumn();
        this.btnTutup = new SimpleButton();
        ((ISupportInitialize)(this.gridSatuan)).BeginInit();
        ((ISupportInitialize)(this.gvwSatuan)).BeginInit();
        ((ISupportInitialize)(this.cbSatuan)).BeginInit();
        this.SuspendLayout();
        //
        // btnSimpan
        //
        this.btnSimpan.Image = Resources.check_16;
        this.btnSimpan.Location = new Point(267, 226);
        this.btnSimpan.Name = StringResolver.sen(-1292791322);
        this.btnSimpan.Size = new Size(74, 23);
        this.btnSimpan.TabIndex = 1;
        this.btnSimpan.Text = StringResolver.sen(-1292791318);
        this.btnSimpan.Click += new EventHandler(this.SimpanData);
        //
        // gridSatuan
        //
        this.gridSatuan.Location = new Point(12, 12);
        this.gridSatuan.MainView = this.gvwSatuan;
        this.gridSatuan.Name = StringResolver.sen(-1292807545);
        this.gridSatuan.RepositoryItems.AddRange(new RepositoryItem[] { this.cbSatuan });
        this.gridSatuan.Size = new Size(404, 208);
        this.gridSatuan.TabIndex = 0;
        this.gridSatuan.TabStop = false;
        this.gridSatuan.ViewCollection.AddRange(new BaseView[] { this.gvwSatuan });
        //
        // gvwSatuan
        //
        this.gvwSatuan.Columns.AddRange(new GridColumn[] { this.colKey, this.colCode, this.colUnit, this.colValue, this.colNote });
        this.gvwSatuan.GridControl = this.gridSatuan;
        this.gvwSatuan.Name = StringResolver.sen(-1292807544);
        this.gvwSatuan.OptionsFilter.AllowColumnMRUFilterList = false;
        this.gvwSatuan.OptionsFilter.AllowFilterEditor = false;
        this.gvwSatuan.OptionsFilter.AllowMRUFilterList = false;
        this.gvwSatuan.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
        this.gvwSatuan.OptionsFilter.UseNewCustomFilterDialog = true;
        this.gvwSatuan.OptionsSelection.MultiSelect = true;
        this.gvwSatuan.OptionsView.ShowGroupPanel = false;
        this.gvwSatuan.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gvwSatuan_PopupMenuShowing);
        this.gvwSatuan.CellValueChanging += new CellValueChangedEventHandler(this.gvwSatuan_CellValueChanging);
        //
        // colKey
        //
        this.colKey.Caption = StringResolver.sen(-1292233144);
        this.colKey.FieldName = StringResolver.sen(-1292233144);
        this.colKey.Name = StringResolver.sen(-1292061618);
        this.colKey.OptionsFilter.AllowAutoFilter = false;
        this.colKey.OptionsFilter.AllowFilter = false;
        this.colKey.Width = 20;
        //
        // colCode
        //
        this.colCode.Caption = StringResolver.sen(-1292807592);
        this.colCode.FieldName = StringResolver.sen(-1292807592);
        this.colCode.Name = StringResolver.sen(-1292807575);
        this.colCode.OptionsColumn.AllowEdit = false;
        this.colCode.OptionsColumn.AllowMove = false;
        this.colCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colCode.OptionsFilter.AllowAutoFilter = false;
        this.colCode.OptionsFilter.AllowFilter = false;
        this.colCode.Visible = true;
        this.colCode.VisibleIndex = 0;
        this.colCode.Width = 30;
        //
        // colUnit
        //
        this.colUnit.Caption = StringResolver.sen(-1292773929);
        this.colUnit.ColumnEdit = this.cbSatuan;
        this.colUnit.FieldName = StringResolver.sen(-1292819468);
        this.colUnit.Name = StringResolver.sen(-1292061613);
        this.colUnit.OptionsColumn.AllowMove = false;
        this.colUnit.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colUnit.OptionsFilter.AllowAutoFilter = false;
        this.colUnit.OptionsFilter.AllowFilter = false;
        this.colUnit.Visible = true;
        this.colUnit.VisibleIndex = 1;
        this.colUnit.Width = 20;
        //
        // cbSatuan
        //
        this.cbSatuan.AutoHeight = false;
        this.cbSatuan.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cbSatuan.Name = StringResolver.sen(-1292061585);
        //
        // colValue
        //
        this.colValue.Caption = StringResolver.sen(-1292061690);
        this.colValue.FieldName = StringResolver.sen(-1292813240);
        this.colValue.Name = StringResolver.sen(-1292061677);
        this.colValue.OptionsColumn.AllowEdit = false;
        this.colValue.OptionsColumn.AllowMove = false;
        this.colValue.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colValue.OptionsFilter.AllowAutoFilter = false;
        this.colValue.OptionsFilter.AllowFilter = false;
        this.colValue.Visible = true;
        this.colValue.VisibleIndex = 2;
        this.colValue.Width = 40;
        //
        // colNote
        //
        this.colNote.Caption = StringResolver.sen(-1292804601);
        this.colNote.FieldName = StringResolver.sen(-1292812728);
        this.colNote.Name = StringResolver.sen(-1292061650);
        this.colNote.OptionsColumn.AllowEdit = false;
        this.colNote.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colNote.OptionsFilter.AllowAutoFilter = false;
        this.colNote.OptionsFilter.AllowFilter = false;
        this.colNote.Visible = true;
        this.colNote.VisibleIndex = 3;
        this.colNote.Width = 20;
        //
        // btnTutup
        //
        this.btnTutup.DialogResult = DialogResult.Cancel;
        this.btnTutup.Image = Resources.Tutup_16;
        this.btnTutup.Location = new Point(347, 226);
        this.btnTutup.Name = StringResolver.sen(-1292806773);
        this.btnTutup.RightToLeft = RightToLeft.No;
        this.btnTutup.Size = new Size(74, 23);
        this.btnTutup.TabIndex = 2;
        this.btnTutup.Text = StringResolver.sen(-1292816689);
        this.btnTutup.Click += new EventHandler(this.TutupData);
        //
        // ItemPickerForm
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnTutup;
        this.ClientSize = new Size(428, 255);
        this.Controls.Add(this.btnTutup);
        this.Controls.Add(this.gridSatuan);
        this.Controls.Add(this.btnSimpan);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringResolver.sen(-1292825111));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.sen(-1292791309);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292061645);
        ((ISupportInitialize)(this.gridSatuan)).EndInit();
        ((ISupportInitialize)(this.gvwSatuan)).EndInit();
        ((ISupportInitialize)(this.cbSatuan)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
