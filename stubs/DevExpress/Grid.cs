// Stand-in for DevExpress.XtraGrid and DevExpress.XtraGrid.Columns: the grid control (on a
// DataGridView) with its views and editors, the grid columns and their options, and the
// column summary items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The grid: a DataGridView that shows its MainView over DataSource (a DataTable or a
    /// DataView). The view does the work: columns, row handles, editing and events.
    /// </summary>
    public class GridControl : DataGridView
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;

        /// <summary>The handle of the row being added at the bottom of the grid.</summary>
        public const int NewItemRowHandle = int.MinValue + 1;

        BaseView mainView;
        object dataSource;

        public GridControl()
        {
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.RowHeadersWidth = 24;
            this.BackgroundColor = SystemColors.Window;
            this.ViewCollection = new ViewRepositoryCollection();
            this.RepositoryItems = new RepositoryItemCollection();
        }

        public BaseView MainView
        {
            get { return this.mainView; }
            set
            {
                if (this.mainView == value)
                    return;
                if (this.mainView != null)
                    this.mainView.Detach(this);
                this.mainView = value;
                if (value != null)
                    value.Attach(this);
            }
        }

        /// <summary>
        /// What the grid shows: a DataTable (shown through its default view) or a DataView. Read,
        /// it holds the line typed into the new item row (when the row is not being edited).
        /// </summary>
        public new object DataSource
        {
            get
            {
                if (this.mainView != null)
                    this.mainView.CommitNewItemRow(false, false);
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
                if (this.mainView != null)
                    this.mainView.OnDataSourceChanged();
                else
                    base.DataSource = this.DataViewOf();
            }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        /// <summary>The files' other spelling of RepositoryItems.</summary>
        public RepositoryItemCollection ReralvotrayItems
        {
            get { return this.RepositoryItems; }
        }

        /// <summary>The rows the grid shows, in their order.</summary>
        internal DataView DataViewOf()
        {
            DataTable table = this.dataSource as DataTable;
            if (table != null)
                return table.DefaultView;
            return this.dataSource as DataView;
        }

        internal void BindRows(DataView rows)
        {
            base.DataSource = rows;
        }

        /// <summary>Above 0 while the grid moves its focus or raises a view event: the new item row is not committed then.</summary>
        internal int Busy;

        /// <summary>A refused cell edit: the next binding look-up (the one that would save the row being edited) finds none.</summary>
        internal bool EditRefused;

        /// <summary>The cell marked with the error of a value it refused: Escape, which gives the cell its value back, clears the mark.</summary>
        internal DataGridViewCell RefusedCell;

        public override BindingContext BindingContext
        {
            get
            {
                if (!this.EditRefused)
                    return base.BindingContext;
                this.EditRefused = false;
                return null;
            }
            set { base.BindingContext = value; }
        }

        /// <summary>
        /// Enter or Down on the new item row commits it, Escape out of its cells drops it; a fresh
        /// new item row follows. Escape that closes a cell editor leaves the keyboard focus on the
        /// grid (Mono's CancelEdit leaves it on no control), so the next Escape reaches it too, and
        /// clears the error mark of a value the cell refused.
        /// Home in a grid with no rows does nothing. A key that Mono moves to no cell (End or Ctrl+End
        /// with the last column hidden) leaves the current cell where it was, so the untouched new
        /// item row is still dropped when left. A key is processed before the message loop guards its
        /// handlers: an exception of a handler that the key runs goes to the ThreadException handler,
        /// as one in a handled message does.
        /// A grid disposed by the key's own handler (its form closed) takes the key no further.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (this.IsDisposed)
                return true;
            try
            {
                if ((e.KeyData == Keys.Enter || e.KeyData == Keys.Down) && this.mainView != null && this.mainView.CommitNewItemRow(true, true))
                    return true;
                if (e.KeyData == Keys.Escape && this.mainView != null && this.mainView.CancelNewItemRow())
                    return true;
                if (e.KeyCode == Keys.Home && this.Rows.Count == 0)
                    return true;
                Point cell = this.CurrentCellAddress;
                bool processed = base.ProcessDataGridViewKey(e);
                if (processed && e.KeyData == Keys.Escape)
                {
                    this.Focus();
                    if (this.RefusedCell != null)
                        this.RefusedCell.ErrorText = string.Empty;
                    this.RefusedCell = null;
                }
                if (cell.X >= 0 && this.CurrentCellAddress.X < 0 && cell.Y < this.Rows.Count)
                    this.CurrentCell = this.Rows[cell.Y].Cells[cell.X];
                return processed;
            }
            catch (Exception error)
            {
                Application.OnThreadException(error);
                return true;
            }
        }

        /// <summary>Leaving the grid commits the new item row.</summary>
        protected override void OnLeave(EventArgs e)
        {
            if (this.mainView != null)
                this.mainView.CommitNewItemRow(true, false);
            base.OnLeave(e);
        }

        /// <summary>
        /// Every move of the current cell passes here: a move to another row first saves the
        /// edited cell, then lets the view validate and save the row it leaves (or refuse the move).
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            int leaving = this.CurrentCellAddress.Y;
            this.Busy++;
            try
            {
                if (leaving >= 0 && rowIndex >= 0 && rowIndex != leaving && leaving < this.Rows.Count && this.mainView != null)
                {
                    if (this.IsCurrentCellInEditMode && !this.EndEdit())
                        return false;
                    if (!this.mainView.LeaveRow(leaving))
                        return false;
                }
                bool moved = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                if (moved && leaving >= 0 && rowIndex >= 0 && rowIndex != leaving && this.mainView != null)
                    this.mainView.AfterRowChange();
                return moved;
            }
            finally
            {
                this.Busy--;
                this.EditRefused = false;
            }
        }
    }

    /// <summary>The views a grid owns.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                this.Add(view);
        }
    }

    /// <summary>A summary of a column's values.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            this.SummaryType = summaryType;
            this.FieldName = fieldName;
            this.DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }

        public string FieldName { get; set; }

        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
        }
    }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
                this.Add(item);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>What the user may do with a column.</summary>
    public class OptionsColumn
    {
        readonly GridColumn owner;
        bool allowEdit = true;
        bool allowFocus = true;
        bool readOnly;
        DefaultBoolean allowSort = DefaultBoolean.Default;

        internal OptionsColumn(GridColumn owner)
        {
            this.owner = owner;
            this.AllowMove = true;
            this.AllowIncrementalSearch = true;
        }

        public bool AllowEdit
        {
            get { return this.allowEdit; }
            set { this.allowEdit = value; this.owner.OnChanged(false); }
        }

        /// <summary>False: the column's cells cannot be entered (a cell that has the focus keeps it).</summary>
        public bool AllowFocus
        {
            get { return this.allowFocus; }
            set { this.allowFocus = value; this.owner.OnChanged(false); }
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; this.owner.OnChanged(false); }
        }

        public DefaultBoolean AllowSort
        {
            get { return this.allowSort; }
            set { this.allowSort = value; this.owner.OnChanged(false); }
        }

        public bool AllowMove { get; set; }

        public bool AllowIncrementalSearch { get; set; }
    }

    /// <summary>The filter settings of a column (the stand-in grid has no filter row).</summary>
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; }

        public bool AllowAutoFilter { get; set; }

        public bool ImmediateUpdateAutoFilter { get; set; }
    }

    /// <summary>
    /// A column of a grid view: the field it shows, its caption, place, width and editor.
    /// Setting VisibleIndex to 0 or more shows it there; Visible = false hides it.
    /// </summary>
    public class GridColumn : Component
    {
        string caption;
        string fieldName = string.Empty;
        bool visible;
        int visibleIndex = -1;
        int width = 75;
        RepositoryItem columnEdit;

        public GridColumn()
        {
            this.OptionsColumn = new OptionsColumn(this);
            this.OptionsFilter = new OptionsColumnFilter();
            this.AppearanceHeader = new AppearanceObject();
            this.AppearanceCell = new AppearanceObject();
            this.DisplayFormat = new FormatInfo();
            this.Summary = new GridColumnSummaryItemCollection();
            this.AppearanceHeader.Changed += delegate { this.OnChanged(false); };
            this.AppearanceCell.Changed += delegate { this.OnChanged(false); };
        }

        public string Name { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.OnChanged(false); }
        }

        public string FieldName
        {
            get { return this.fieldName; }
            set { this.fieldName = value ?? string.Empty; this.OnChanged(false); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible == value)
                    return;
                this.visible = value;
                if (!value)
                    this.visibleIndex = -1;
                else if (this.visibleIndex < 0)
                    this.visibleIndex = this.View != null ? this.View.Columns.NextVisibleIndex() : 0;
                this.OnChanged(true);
            }
        }

        public int VisibleIndex
        {
            get { return this.visibleIndex; }
            set
            {
                this.visibleIndex = value < 0 ? -1 : value;
                this.visible = value >= 0;
                this.OnChanged(true);
            }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; this.OnChanged(false); }
        }

        /// <summary>The editor of the column's cells.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return this.columnEdit; }
            set { this.columnEdit = value; this.OnChanged(true); }
        }

        public OptionsColumn OptionsColumn { get; private set; }

        /// <summary>True when the user cannot change the column's values.</summary>
        public bool ReadOnly
        {
            get { return this.OptionsColumn.ReadOnly || !this.OptionsColumn.AllowEdit; }
        }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        public AppearanceObject AppearanceCell { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public GridColumnSummaryItemCollection Summary { get; private set; }

        /// <summary>The view the column belongs to.</summary>
        public ColumnView View { get; internal set; }

        /// <summary>True when the column was made from the data source's columns (not set up by code).</summary>
        internal bool AutoCreated { get; set; }

        internal void OnChanged(bool layout)
        {
            if (this.View != null)
                this.View.OnColumnChanged(this, layout);
        }
    }

    /// <summary>The columns of a view; the indexer finds a column by its FieldName.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        /// <summary>The column that shows the field (null when none does).</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.ColumnByFieldName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in this)
            {
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                    return column;
            }
            return null;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                this.Items.Add(this.Attach(column));
            this.view.OnColumnChanged(null, true);
        }

        internal int NextVisibleIndex()
        {
            int next = 0;
            foreach (GridColumn column in this)
            {
                if (column.VisibleIndex >= next)
                    next = column.VisibleIndex + 1;
            }
            return next;
        }

        GridColumn Attach(GridColumn column)
        {
            column.View = this.view;
            return column;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, this.Attach(item));
            this.view.OnColumnChanged(null, true);
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            this.view.OnColumnChanged(null, true);
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
                column.View = null;
            base.ClearItems();
            this.view.OnColumnChanged(null, true);
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].View = null;
            base.SetItem(index, this.Attach(item));
            this.view.OnColumnChanged(null, true);
        }
    }
}
