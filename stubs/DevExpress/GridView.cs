// Stand-in for the DevExpress grid views (DevExpress.XtraGrid.Views.Base and .Views.Grid): a
// GridView shows the rows of its grid's DataSource in the grid's DataGridView, in the order of
// the DataView. A row handle is the index of a row in that DataView; the row being added at the
// bottom has the handle GridControl.NewItemRowHandle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A way of showing a grid's data.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        internal abstract void Attach(GridControl grid);

        internal abstract void Detach(GridControl grid);

        internal abstract void OnDataSourceChanged();

        /// <summary>The focus is about to leave the grid row at the index; false keeps it there.</summary>
        internal abstract bool LeaveRow(int rowIndex);

        /// <summary>The focus has moved to another row.</summary>
        internal abstract void AfterRowChange();

        /// <summary>Commits the new item row typed into; true when there was one.</summary>
        internal abstract bool CommitNewItemRow(bool closeEditor, bool focusNewRow);

        /// <summary>Drops the new item row typed into while it has the focus; true when there was one.</summary>
        internal abstract bool CancelNewItemRow();

        public abstract void BeginInit();

        public abstract void EndInit();
    }

    /// <summary>A view made of columns, whose cells are read and written by row handle and field.</summary>
    public abstract class ColumnView : BaseView
    {
        protected ColumnView()
        {
            this.Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; private set; }

        public abstract GridColumn FocusedColumn { get; set; }

        public abstract object GetRowCellValue(int rowHandle, string fieldName);

        public abstract object GetRowCellValue(int rowHandle, GridColumn column);

        public abstract void SetRowCellValue(int rowHandle, string fieldName, object value);

        public abstract void SetRowCellValue(int rowHandle, GridColumn column, object value);

        public abstract int[] GetSelectedRows();

        public abstract void SetColumnError(GridColumn column, string errorText);

        internal abstract void OnColumnChanged(GridColumn column, bool layout);
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridView : ColumnView
    {
        GridControl grid;
        GridControl hookedGrid;
        DataView rows;
        int initDepth;
        bool layoutPending;
        int quiet;
        int lastRowHandle = GridControl.InvalidRowHandle;
        GridColumn lastColumn;
        int detachedFocus = GridControl.InvalidRowHandle;
        bool rowDirty;
        bool hasValidatedValue;
        bool validatorRunning;
        object validatedValue;
        DataGridViewCell committedCell;
        object valueBefore;
        Control cellEditor;
        DataRowView newItemRow;
        bool newItemRowEdited;

        public GridView()
        {
            this.OptionsView = new GridOptionsView(this);
            this.OptionsSelection = new GridOptionsSelection(this);
            this.OptionsNavigation = new GridOptionsNavigation();
            this.OptionsBehavior = new GridOptionsBehavior(this);
            this.OptionsFilter = new GridOptionsFilter();
            this.AppearancePrint = new GridAppearancePrint();
        }

        public event CellValueChangedEventHandler CellValueChanged;

        public event CellValueChangedEventHandler CellValueChanging;

        public event ValidateRowEventHandler ValidateRow;

        public event InvalidRowExceptionEventHandler InvalidRowException;

        public event InitNewRowEventHandler InitNewRow;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event FocusedColumnChangedEventHandler FocusedColumnChanged;

        public event SelectionChangedEventHandler SelectionChanged;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event RowObjectEventHandler RowUpdated;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event CancelEventHandler ShowingEditor;

        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event DragObjectDropEventHandler DragObjectDrop;

        public event RowCellClickEventHandler RowCellClick;

        public event MouseEventHandler MouseUp;

        public event KeyEventHandler KeyDown;

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridOptionsNavigation OptionsNavigation { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsFilter OptionsFilter { get; private set; }

        public GridAppearancePrint AppearancePrint { get; private set; }

        DrawFocusRectStyle focusRectStyle;

        /// <summary>RowFocus marks the whole focused row, CellFocus the focused cell.</summary>
        public DrawFocusRectStyle FocusRectStyle
        {
            get { return this.focusRectStyle; }
            set { this.focusRectStyle = value; this.OnOptionsChanged(); }
        }

        /// <summary>The grid this view shows its rows in.</summary>
        public GridControl GridControl
        {
            get { return this.grid; }
            set
            {
                if (this.hookedGrid != null && this.hookedGrid != value)
                    this.Detach(this.hookedGrid);
                this.grid = value;
                if (value == null)
                    return;
                if (value.MainView == null)
                    value.MainView = this;
                else if (value.MainView == this)
                    this.Attach(value);
            }
        }

        #region Rows and handles

        bool MultiSelect
        {
            get { return this.OptionsSelection.MultiSelect; }
        }

        /// <summary>The row handle of a DataGridView row index.</summary>
        int HandleOf(int rowIndex)
        {
            if (this.grid == null || this.rows == null || rowIndex < 0 || rowIndex >= this.grid.Rows.Count)
                return GridControl.InvalidRowHandle;
            if (rowIndex >= this.rows.Count || this.rows[rowIndex].IsNew)
                return GridControl.NewItemRowHandle;
            return rowIndex;
        }

        /// <summary>The DataGridView row index of a row handle (-1 for none).</summary>
        int IndexOf(int rowHandle)
        {
            if (this.grid == null || this.rows == null)
                return -1;
            if (rowHandle == GridControl.NewItemRowHandle)
            {
                for (int i = this.rows.Count - 1; i >= 0; i--)
                {
                    if (this.rows[i].IsNew)
                        return i;
                }
                return -1;
            }
            return rowHandle >= 0 && rowHandle < this.rows.Count ? rowHandle : -1;
        }

        /// <summary>The data row behind a row handle (null when the handle has no data row yet).</summary>
        DataRowView RowOf(int rowHandle)
        {
            if (this.rows == null)
                return null;
            int index = this.IndexOf(rowHandle);
            return index >= 0 && index < this.rows.Count ? this.rows[index] : null;
        }

        public int FocusedRowHandle
        {
            get
            {
                if (this.grid != null && this.grid.CurrentCell != null)
                    return this.HandleOf(this.grid.CurrentCell.RowIndex);
                if (this.rows == null || this.rows.Count == 0)
                    return GridControl.InvalidRowHandle;
                int index = this.detachedFocus >= 0 && this.detachedFocus < this.rows.Count ? this.detachedFocus : 0;
                return this.rows[index].IsNew ? GridControl.NewItemRowHandle : index;
            }
            set
            {
                int index = this.IndexOf(value);
                if (index < 0)
                    return;
                this.detachedFocus = value;
                int column = this.grid.CurrentCell != null ? this.grid.CurrentCell.ColumnIndex : this.FirstVisibleColumnIndex();
                if (column < 0 || !this.grid.Columns[column].Visible)
                    column = this.FirstVisibleColumnIndex();
                if (column < 0 || index >= this.grid.Rows.Count)
                    return;
                try
                {
                    this.grid.CurrentCell = this.grid.Rows[index].Cells[column];
                }
                catch (InvalidOperationException)
                {
                    // The focused row failed validation and keeps the focus.
                }
            }
        }

        public override GridColumn FocusedColumn
        {
            get
            {
                if (this.grid != null && this.grid.CurrentCell != null)
                {
                    GridColumn column = this.grid.Columns[this.grid.CurrentCell.ColumnIndex].Tag as GridColumn;
                    if (column != null)
                        return column;
                }
                if (this.lastColumn != null && this.lastColumn.View == this)
                    return this.lastColumn;
                GridColumn first = null;
                foreach (GridColumn column in this.Columns)
                {
                    if (column.Visible && (first == null || column.VisibleIndex < first.VisibleIndex))
                        first = column;
                }
                return first;
            }
            set
            {
                // The focus moves to the column's cell in the focused row; with no focused cell, the column is the one focused.
                DataGridViewColumn gridColumn = value != null ? this.GridColumnOf(value) : null;
                if (gridColumn != null && gridColumn.Visible && this.grid.CurrentCell != null)
                    this.grid.CurrentCell = this.grid.Rows[this.grid.CurrentCell.RowIndex].Cells[gridColumn.Index];
                else
                    this.lastColumn = value;
            }
        }

        int FirstVisibleColumnIndex()
        {
            DataGridViewColumn column = this.grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return column != null ? column.Index : -1;
        }

        public override object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRowView row = this.RowOf(rowHandle);
            if (row == null || fieldName == null || !row.Row.Table.Columns.Contains(fieldName))
                return null;
            return row[fieldName];
        }

        public override object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : this.GetRowCellValue(rowHandle, column.FieldName);
        }

        /// <summary>Stores the value in the row's field and raises CellValueChanged if it differs.</summary>
        public override void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            DataRowView row = this.RowOf(rowHandle);
            if (row == null || fieldName == null || !row.Row.Table.Columns.Contains(fieldName))
                return;
            if (row == this.newItemRow)
                this.StartNewItemRow();
            object stored = value ?? DBNull.Value;
            object old = row.Row[fieldName];
            if (object.Equals(old, stored) || (old is DBNull && stored is DBNull))
                return;
            row.Row[fieldName] = stored;
            int index = this.IndexOf(rowHandle);
            if (index >= 0 && index < this.grid.Rows.Count)
                this.grid.InvalidateRow(index);
            GridColumn column = this.Columns[fieldName];
            if (column != null && this.CellValueChanged != null)
                this.Raise(() => this.CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, row.Row[fieldName])));
        }

        public override void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null)
                this.SetRowCellValue(rowHandle, column.FieldName, value);
        }

        /// <summary>The handles of the selected rows; without multi-select, the focused row.</summary>
        public override int[] GetSelectedRows()
        {
            if (!this.MultiSelect || this.grid == null)
            {
                int focused = this.FocusedRowHandle;
                return focused == GridControl.InvalidRowHandle ? new int[0] : new int[] { focused };
            }
            SortedSet<int> indexes = new SortedSet<int>();
            foreach (DataGridViewRow row in this.grid.SelectedRows)
                indexes.Add(row.Index);
            foreach (DataGridViewCell cell in this.grid.SelectedCells)
                indexes.Add(cell.RowIndex);
            List<int> handles = new List<int>();
            foreach (int index in indexes)
            {
                int handle = this.HandleOf(index);
                if (handle != GridControl.InvalidRowHandle)
                    handles.Add(handle);
            }
            return handles.ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            int index = this.IndexOf(rowHandle);
            if (this.MultiSelect && index >= 0 && index < this.grid.Rows.Count)
                this.grid.Rows[index].Selected = true;
        }

        public void ClearSelection()
        {
            if (this.MultiSelect && this.grid != null)
                this.grid.ClearSelection();
        }

        /// <summary>Removes the row from the data source (a row being added is dropped).</summary>
        public void DeleteRow(int rowHandle)
        {
            DataRowView row = this.RowOf(rowHandle);
            if (row == null)
                return;
            this.DeleteRows(new DataRowView[] { row });
        }

        public void DeleteSelectedRows()
        {
            List<DataRowView> selected = new List<DataRowView>();
            foreach (int handle in this.GetSelectedRows())
            {
                DataRowView row = this.RowOf(handle);
                if (row != null)
                    selected.Add(row);
            }
            this.DeleteRows(selected);
        }

        void DeleteRows(IEnumerable<DataRowView> selected)
        {
            this.grid.CancelEdit();
            // The grid's binding moves the current cell before the grid takes the row away: quiet,
            // that move neither validates the row it leaves nor binds the rows anew, so the
            // current cell follows onto a row that stays.
            this.quiet++;
            try
            {
                foreach (DataRowView row in selected)
                {
                    if (row.IsNew)
                    {
                        row.CancelEdit();
                        this.rowDirty = false;
                        this.newItemRow = null;
                    }
                    else
                    {
                        row.Delete();
                    }
                }
                // The binding may have moved onto the untouched new item row while the current cell
                // stays on a line: dropped here (a fresh one follows), the next move cannot save it empty.
                if (this.newItemRow != null && !this.newItemRowEdited)
                {
                    this.newItemRow.CancelEdit();
                    this.newItemRow = null;
                }
                // Mono leaves the current cell's address where its row stood before the rows above it went.
                if (this.grid.CurrentCell != null)
                    this.grid.CurrentCell = this.grid.CurrentCell;
            }
            finally
            {
                this.quiet--;
            }
            this.EnsureNewItemRow();
            this.SyncRows();
            this.NoteFocus();
        }

        /// <summary>The index in the data source's table of the focused row (-1 for none).</summary>
        public int GetFocusedDataSourceRowIndex()
        {
            DataRowView row = this.RowOf(this.FocusedRowHandle);
            if (row == null)
                return -1;
            return row.Row.Table.Rows.IndexOf(row.Row);
        }

        /// <summary>Shows the data source's rows anew.</summary>
        public void RefreshData()
        {
            if (this.grid == null || this.rows == null)
                return;
            CurrencyManager manager = this.grid.BindingContext != null ? this.grid.BindingContext[this.rows] as CurrencyManager : null;
            if (manager != null)
                manager.Refresh();
            this.grid.Invalidate();
        }

        /// <summary>Sizes the columns to their contents.</summary>
        public void BestFitColumns()
        {
            if (this.grid != null && !this.OptionsView.ColumnAutoWidth)
                this.grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>Marks the column's cell in the focused row (or the whole row, for no column) with the error.</summary>
        public override void SetColumnError(GridColumn column, string errorText)
        {
            if (this.grid == null || this.grid.CurrentCell == null)
                return;
            DataGridViewRow row = this.grid.Rows[this.grid.CurrentCell.RowIndex];
            DataGridViewColumn gridColumn = column != null ? this.GridColumnOf(column) : null;
            if (gridColumn != null)
                row.Cells[gridColumn.Index].ErrorText = errorText ?? string.Empty;
            else
                row.ErrorText = errorText ?? string.Empty;
        }

        #endregion

        #region Columns

        DataGridViewColumn GridColumnOf(GridColumn column)
        {
            if (this.grid == null)
                return null;
            foreach (DataGridViewColumn gridColumn in this.grid.Columns)
            {
                if (gridColumn.Tag == column)
                    return gridColumn;
            }
            return null;
        }

        GridColumn ColumnAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < this.grid.Columns.Count ? this.grid.Columns[columnIndex].Tag as GridColumn : null;
        }

        internal override void OnColumnChanged(GridColumn column, bool layout)
        {
            if (this.grid == null || this.hookedGrid != this.grid)
                return;
            if (this.initDepth > 0)
            {
                this.layoutPending = true;
                return;
            }
            DataGridViewColumn gridColumn = column != null ? this.GridColumnOf(column) : null;
            if (layout || gridColumn == null || gridColumn.GetType() != this.ColumnKind(column))
                this.LayoutColumns();
            else
                this.ApplyColumn(column, gridColumn);
        }

        internal void OnOptionsChanged()
        {
            if (this.grid == null || this.hookedGrid != this.grid)
                return;
            if (this.initDepth > 0)
            {
                this.layoutPending = true;
                return;
            }
            this.ApplyOptions();
        }

        void ApplyOptions()
        {
            bool editable = this.OptionsBehavior.Editable;
            this.grid.ReadOnly = !editable;
            this.EnsureNewItemRow();
            this.grid.MultiSelect = this.MultiSelect;
            this.grid.SelectionMode = this.FocusRectStyle == DrawFocusRectStyle.RowFocus
                || (this.MultiSelect && this.OptionsSelection.MultiSelectMode == GridMultiSelectMode.RowSelect)
                ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            this.grid.AutoSizeColumnsMode = this.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (DataGridViewColumn gridColumn in this.grid.Columns)
            {
                GridColumn column = gridColumn.Tag as GridColumn;
                if (column != null)
                    this.ApplyColumn(column, gridColumn);
            }
        }

        /// <summary>Makes the view's columns from the table's when the code set up none.</summary>
        void PopulateColumns(DataTable table)
        {
            foreach (GridColumn column in this.Columns)
            {
                if (!column.AutoCreated)
                    return;
            }
            bool same = this.Columns.Count == table.Columns.Count;
            for (int i = 0; same && i < table.Columns.Count; i++)
                same = this.Columns[i].FieldName == table.Columns[i].ColumnName;
            if (same)
                return;
            this.initDepth++;
            try
            {
                this.Columns.Clear();
                foreach (DataColumn dataColumn in table.Columns)
                {
                    GridColumn column = new GridColumn();
                    column.AutoCreated = true;
                    column.FieldName = dataColumn.ColumnName;
                    column.Caption = dataColumn.Caption;
                    this.Columns.Add(column);
                    column.VisibleIndex = dataColumn.Ordinal;
                }
            }
            finally
            {
                this.initDepth--;
            }
        }

        Type ColumnKind(GridColumn column)
        {
            RepositoryItemHyperLinkEdit link = column.ColumnEdit as RepositoryItemHyperLinkEdit;
            if (link != null && link.Image != null)
                return typeof(DataGridViewImageColumn);
            if (column.ColumnEdit is RepositoryItemCheckEdit)
                return typeof(DataGridViewCheckBoxColumn);
            if (column.ColumnEdit == null && this.rows != null && this.rows.Table.Columns.Contains(column.FieldName)
                && this.rows.Table.Columns[column.FieldName].DataType == typeof(bool))
                return typeof(DataGridViewCheckBoxColumn);
            return typeof(RepositoryColumn);
        }

        DataGridViewColumn MakeColumn(GridColumn column)
        {
            Type kind = this.ColumnKind(column);
            DataGridViewColumn gridColumn;
            if (kind == typeof(DataGridViewImageColumn))
            {
                DataGridViewImageColumn image = new DataGridViewImageColumn();
                image.Image = ((RepositoryItemHyperLinkEdit)column.ColumnEdit).Image;
                image.ImageLayout = DataGridViewImageCellLayout.Normal;
                gridColumn = image;
            }
            else if (kind == typeof(DataGridViewCheckBoxColumn))
            {
                gridColumn = new DataGridViewCheckBoxColumn();
                gridColumn.DataPropertyName = column.FieldName;
            }
            else
            {
                gridColumn = new RepositoryColumn();
                gridColumn.DataPropertyName = column.FieldName;
            }
            gridColumn.Tag = column;
            this.ApplyColumn(column, gridColumn);
            return gridColumn;
        }

        void ApplyColumn(GridColumn column, DataGridViewColumn gridColumn)
        {
            RepositoryItem editor = column.ColumnEdit;
            gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
            gridColumn.HeaderText = column.Caption ?? column.FieldName;
            gridColumn.Visible = column.Visible;
            if (column.Width > 0)
                gridColumn.Width = column.Width;
            // A column that cannot take the focus is not entered; the cell that holds it keeps it.
            gridColumn.ReadOnly = !this.OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly
                || (!column.OptionsColumn.AllowFocus && (gridColumn.DataGridView == null || gridColumn.Index != gridColumn.DataGridView.CurrentCellAddress.X))
                || (editor != null && editor.ReadOnly);
            gridColumn.SortMode = column.OptionsColumn.AllowSort == DefaultBoolean.False || gridColumn is DataGridViewImageColumn
                ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
            AppearanceObject cellLook = column.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default || editor == null ? column.AppearanceCell : editor.Appearance;
            gridColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)cellLook.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
            gridColumn.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)column.AppearanceHeader.TextOptions.ToContentAlignment(ContentAlignment.MiddleLeft);
            if (column.AppearanceCell.Font != null)
                gridColumn.DefaultCellStyle.Font = column.AppearanceCell.Font;
            if (!column.AppearanceCell.BackColor.IsEmpty)
                gridColumn.DefaultCellStyle.BackColor = column.AppearanceCell.BackColor;
            if (!column.AppearanceCell.ForeColor.IsEmpty)
                gridColumn.DefaultCellStyle.ForeColor = column.AppearanceCell.ForeColor;
            FormatInfo format = column.DisplayFormat;
            RepositoryItemTextEdit textEditor = editor as RepositoryItemTextEdit;
            if ((format.FormatType == FormatType.None || string.IsNullOrEmpty(format.FormatString)) && textEditor != null)
                format = textEditor.DisplayFormat;
            gridColumn.DefaultCellStyle.Format = format.FormatType != FormatType.None && !string.IsNullOrEmpty(format.FormatString) ? format.FormatString : string.Empty;
            DataGridViewTextBoxColumn textColumn = gridColumn as DataGridViewTextBoxColumn;
            if (textColumn != null)
                textColumn.MaxInputLength = textEditor != null && textEditor.MaxLength > 0 ? textEditor.MaxLength : 32767;
        }

        /// <summary>Shows the view's columns in the grid, visible ones in VisibleIndex order.</summary>
        void LayoutColumns()
        {
            if (this.grid == null)
                return;
            this.quiet++;
            try
            {
                this.grid.CancelEdit();
                if (this.grid.CurrentCell != null)
                    this.grid.CurrentCell = null;
                this.grid.Columns.Clear();
                List<GridColumn> ordered = new List<GridColumn>(this.Columns);
                ordered.Sort(delegate(GridColumn a, GridColumn b)
                {
                    int ka = a.Visible ? a.VisibleIndex : int.MaxValue;
                    int kb = b.Visible ? b.VisibleIndex : int.MaxValue;
                    int order = ka.CompareTo(kb);
                    return order != 0 ? order : this.Columns.IndexOf(a).CompareTo(this.Columns.IndexOf(b));
                });
                foreach (GridColumn column in ordered)
                {
                    foreach (RepositoryItem item in new RepositoryItem[] { column.ColumnEdit })
                    {
                        if (item != null)
                        {
                            item.Changed -= this.OnEditorChanged;
                            item.Changed += this.OnEditorChanged;
                        }
                    }
                    this.grid.Columns.Add(this.MakeColumn(column));
                }
                this.ApplyOptions();
            }
            finally
            {
                this.quiet--;
            }
            this.lastRowHandle = this.FocusedRowHandle;
        }

        void OnEditorChanged(object sender, EventArgs e)
        {
            foreach (GridColumn column in this.Columns)
            {
                if (column.ColumnEdit == sender)
                    this.OnColumnChanged(column, false);
            }
        }

        #endregion

        #region Grid binding and events

        internal override void Attach(GridControl grid)
        {
            if (this.hookedGrid == grid)
                return;
            if (this.hookedGrid != null)
                this.Detach(this.hookedGrid);
            this.grid = grid;
            this.hookedGrid = grid;
            grid.CurrentCellChanged += this.OnCurrentCellChanged;
            grid.SelectionChanged += this.OnSelectionChanged;
            grid.CellBeginEdit += this.OnCellBeginEdit;
            grid.EditingControlShowing += this.OnEditingControlShowing;
            grid.CellEndEdit += this.OnCellEndEdit;
            grid.CellValidating += this.OnCellValidating;
            grid.CellValueChanged += this.OnCellValueChanged;
            grid.CurrentCellDirtyStateChanged += this.OnCurrentCellDirtyStateChanged;
            grid.CellFormatting += this.OnCellFormatting;
            grid.CellClick += this.OnCellClick;
            grid.MouseDown += this.OnGridMouseDown;
            grid.Enter += this.OnGridEnter;
            grid.MouseUp += this.OnGridMouseUp;
            grid.KeyDown += this.OnGridKeyDown;
            grid.ColumnDisplayIndexChanged += this.OnColumnDisplayIndexChanged;
            grid.DataError += this.OnDataError;
            this.OnDataSourceChanged();
        }

        internal override void Detach(GridControl grid)
        {
            if (this.hookedGrid != grid)
                return;
            grid.CurrentCellChanged -= this.OnCurrentCellChanged;
            grid.SelectionChanged -= this.OnSelectionChanged;
            grid.CellBeginEdit -= this.OnCellBeginEdit;
            grid.EditingControlShowing -= this.OnEditingControlShowing;
            grid.CellEndEdit -= this.OnCellEndEdit;
            grid.CellValidating -= this.OnCellValidating;
            grid.CellValueChanged -= this.OnCellValueChanged;
            grid.CurrentCellDirtyStateChanged -= this.OnCurrentCellDirtyStateChanged;
            grid.CellFormatting -= this.OnCellFormatting;
            grid.CellClick -= this.OnCellClick;
            grid.MouseDown -= this.OnGridMouseDown;
            grid.Enter -= this.OnGridEnter;
            grid.MouseUp -= this.OnGridMouseUp;
            grid.KeyDown -= this.OnGridKeyDown;
            grid.ColumnDisplayIndexChanged -= this.OnColumnDisplayIndexChanged;
            grid.DataError -= this.OnDataError;
            this.hookedGrid = null;
        }

        internal override void OnDataSourceChanged()
        {
            if (this.grid == null || this.hookedGrid != this.grid)
                return;
            if (this.newItemRow != null && this.newItemRow.IsNew)
                this.newItemRow.CancelEdit();
            this.newItemRow = null;
            this.rows = this.grid.DataViewOf();
            this.rowDirty = false;
            this.detachedFocus = GridControl.InvalidRowHandle;
            if (this.rows != null)
                this.PopulateColumns(this.rows.Table);
            if (this.initDepth > 0)
            {
                this.layoutPending = true;
                return;
            }
            this.quiet++;
            try
            {
                this.LayoutColumns();
                this.grid.BindRows(this.rows);
                this.ApplyOptions();
            }
            finally
            {
                this.quiet--;
            }
            this.NoteFocus();
        }

        public override void BeginInit()
        {
            this.initDepth++;
        }

        public override void EndInit()
        {
            if (this.initDepth > 0)
                this.initDepth--;
            if (this.initDepth == 0 && this.layoutPending && this.grid != null && this.hookedGrid == this.grid)
            {
                this.layoutPending = false;
                this.OnDataSourceChanged();
            }
        }

        /// <summary>Raises FocusedRowChanged / FocusedColumnChanged when the focus moved.</summary>
        void NoteFocus()
        {
            if (this.quiet > 0)
                return;
            int handle = this.FocusedRowHandle;
            GridColumn column = this.grid.CurrentCell != null ? this.ColumnAt(this.grid.CurrentCell.ColumnIndex) : this.lastColumn;
            if (handle != this.lastRowHandle)
            {
                int previous = this.lastRowHandle;
                this.lastRowHandle = handle;
                if (this.FocusedRowChanged != null)
                    this.FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, handle));
            }
            if (column != this.lastColumn)
            {
                GridColumn previous = this.lastColumn;
                this.lastColumn = column;
                if (this.FocusedColumnChanged != null)
                    this.FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(previous, column));
            }
        }

        void OnCurrentCellChanged(object sender, EventArgs e)
        {
            this.NoteFocus();
        }

        void OnSelectionChanged(object sender, EventArgs e)
        {
            if (this.quiet == 0 && this.SelectionChanged != null)
                this.SelectionChanged(this, new SelectionChangedEventArgs());
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            if (e.RowIndex < this.rows.Count && this.rows[e.RowIndex] == this.newItemRow)
                this.StartNewItemRow();
            int handle = this.HandleOf(e.RowIndex);
            // The arguments are dropped once the handler returns, so an editor the handler assigns
            // is never used in this stub. In DevExpress that editor is the one the cell is shown
            // and edited with.
            if (this.CustomRowCellEdit != null)
                this.Raise(() => this.CustomRowCellEdit(this, new CustomRowCellEditEventArgs(handle, column, this.GetRowCellValue(handle, column), column.ColumnEdit)));
            if (this.ShowingEditor != null)
            {
                CancelEventArgs showing = new CancelEventArgs();
                this.Raise(() => this.ShowingEditor(this, showing));
                e.Cancel = showing.Cancel;
            }
        }

        void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            this.ReleaseCellEditor();
            this.cellEditor = e.Control;
            this.cellEditor.TextChanged += this.OnCellEditorTextChanged;
            this.cellEditor.KeyPress += this.OnCellEditorKeyPress;
        }

        void ReleaseCellEditor()
        {
            if (this.cellEditor == null)
                return;
            this.cellEditor.TextChanged -= this.OnCellEditorTextChanged;
            this.cellEditor.KeyPress -= this.OnCellEditorKeyPress;
            this.cellEditor = null;
        }

        void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.ReleaseCellEditor();
        }

        /// <summary>Raises CellValueChanging with what the cell's editor now holds.</summary>
        void OnCellEditorTextChanged(object sender, EventArgs e)
        {
            if (this.CellValueChanging == null || this.grid.CurrentCell == null)
                return;
            GridColumn column = this.ColumnAt(this.grid.CurrentCell.ColumnIndex);
            IDataGridViewEditingControl editor = sender as IDataGridViewEditingControl;
            object value = editor != null ? editor.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Parsing) : ((Control)sender).Text;
            if (column != null)
                this.Raise(() => this.CellValueChanging(this, new CellValueChangedEventArgs(this.HandleOf(this.grid.CurrentCell.RowIndex), column, value)));
        }

        /// <summary>Under a numeric mask only a number can be typed into the cell.</summary>
        void OnCellEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            GridColumn column = this.grid.CurrentCell != null ? this.ColumnAt(this.grid.CurrentCell.ColumnIndex) : null;
            RepositoryItemTextEdit editor = column != null ? column.ColumnEdit as RepositoryItemTextEdit : null;
            if (editor == null || editor.Mask.MaskType != DevExpress.XtraEditors.Mask.MaskType.Numeric || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
                return;
            System.Globalization.NumberFormatInfo format = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string key = e.KeyChar.ToString();
            if (key != format.NumberDecimalSeparator && key != format.NegativeSign && key != format.NumberGroupSeparator)
                e.Handled = true;
        }

        /// <summary>
        /// Raises ValidatingEditor for an edited cell. Valid = false keeps the editor open with
        /// ErrorText on the cell; otherwise the (possibly changed) Value is what gets stored.
        /// </summary>
        void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            this.hasValidatedValue = false;
            IDataGridViewEditingControl editor = this.grid.EditingControl as IDataGridViewEditingControl;
            if (!this.grid.IsCurrentCellInEditMode)
                return;
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The commit that follows changes the cell only if its value differs from this one.
            this.committedCell = cell;
            this.valueBefore = cell.Value;
            if (!(this.grid.IsCurrentCellDirty || (editor != null && editor.EditingControlValueChanged)))
                return;
            object value = e.FormattedValue;
            try
            {
                value = cell.ParseFormattedValue(e.FormattedValue, cell.InheritedStyle, null, null);
            }
            catch (FormatException)
            {
            }
            catch (ArgumentException)
            {
            }
            if (value is DBNull)
                value = null;
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
            this.validatorRunning = true;
            if (this.ValidatingEditor != null)
                this.Raise(() => this.ValidatingEditor(this, args));
            this.validatorRunning = false;
            if (!args.Valid)
            {
                cell.ErrorText = string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText;
                this.grid.RefusedCell = cell;
                e.Cancel = true;
                // The row stays the one being edited: the grid would save it on a refused edit.
                this.grid.EditRefused = true;
                return;
            }
            cell.ErrorText = string.Empty;
            if (this.grid.RefusedCell == cell)
                this.grid.RefusedCell = null;
            this.hasValidatedValue = true;
            this.validatedValue = args.Value;
        }

        /// <summary>
        /// The value that the commit of an edit stores in the cell: what the ValidatingEditor
        /// handler left in its Value (as the cell's type), else the value parsed from the editor.
        /// </summary>
        internal object CommittedValue(object parsed, Type valueType)
        {
            if (!this.hasValidatedValue)
                return parsed;
            this.hasValidatedValue = false;
            object value = this.validatedValue ?? DBNull.Value;
            if (!(value is DBNull) && valueType != null && valueType != typeof(object) && !valueType.IsInstanceOfType(value))
            {
                try
                {
                    value = Convert.ChangeType(value, valueType);
                }
                catch (FormatException)
                {
                    return parsed;
                }
                catch (InvalidCastException)
                {
                    return parsed;
                }
            }
            return value;
        }

        void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.grid.IsCurrentCellDirty)
                this.rowDirty = true;
            // A check box cell takes its value at once, as a check editor does.
            if (this.grid.IsCurrentCellDirty && this.grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                this.grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.grid.EditRefused = false;
            }
        }

        void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (this.quiet > 0 || e.RowIndex < 0)
                return;
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (column == null || (cell == this.committedCell && object.Equals(cell.Value, this.valueBefore)))
                return;
            this.rowDirty = true;
            int handle = this.HandleOf(e.RowIndex);
            if (this.CellValueChanged != null)
                this.Raise(() => this.CellValueChanged(this, new CellValueChangedEventArgs(handle, column, this.GetRowCellValue(handle, column))));
        }

        bool WantsNewItemRow
        {
            get
            {
                return this.OptionsBehavior.Editable && this.OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom
                    && this.rows != null && this.rows.AllowNew;
            }
        }

        /// <summary>
        /// Keeps the empty row at the bottom where a new row is typed: a row added to the DataView
        /// but not to its table until it is left with its values valid.
        /// </summary>
        void EnsureNewItemRow()
        {
            if (this.newItemRow != null && this.newItemRow.IsNew && this.newItemRow.DataView == this.rows && this.WantsNewItemRow)
                return;
            if (this.newItemRow != null && this.newItemRow.IsNew)
                this.newItemRow.CancelEdit();
            this.newItemRow = null;
            this.newItemRowEdited = false;
            if (!this.WantsNewItemRow || this.grid == null || this.initDepth > 0)
                return;
            this.quiet++;
            try
            {
                this.newItemRow = this.rows.AddNew();
            }
            finally
            {
                this.quiet--;
            }
            int index = this.IndexOf(GridControl.NewItemRowHandle);
            if (index >= 0 && index < this.grid.Rows.Count)
                this.grid.Rows[index].HeaderCell.Value = "*";
        }

        /// <summary>The new item row gets its first value: InitNewRow is raised once for it.</summary>
        void StartNewItemRow()
        {
            if (this.newItemRow == null || this.newItemRowEdited)
                return;
            this.newItemRowEdited = true;
            this.rowDirty = true;
            if (this.InitNewRow != null)
                this.Raise(() => this.InitNewRow(this, new InitNewRowEventArgs(GridControl.NewItemRowHandle)));
        }

        /// <summary>Raises an event with the grid busy: its handler's read of the grid's DataSource commits no row.</summary>
        void Raise(Action raise)
        {
            this.grid.Busy++;
            try
            {
                raise();
            }
            finally
            {
                this.grid.Busy--;
            }
        }

        /// <summary>After the focus moved: a new item row that was saved or dropped is replaced.</summary>
        internal override void AfterRowChange()
        {
            if (this.quiet > 0)
                return;
            this.EnsureNewItemRow();
            this.SyncRows();
        }

        /// <summary>
        /// Commits the new item row typed into, as leaving it does (ValidateRow, then saved to the
        /// table), and puts a fresh one at the bottom; focusNewRow then moves to that one. With
        /// closeEditor an open cell editor is closed first, else an open editor leaves the row as
        /// it is. Nothing is done while the grid moves its focus or raises an event. True when
        /// there was such a row (committed or refused).
        /// </summary>
        internal override bool CommitNewItemRow(bool closeEditor, bool focusNewRow)
        {
            if (this.grid == null || this.hookedGrid != this.grid || this.grid.Busy > 0 || this.newItemRow == null || !this.newItemRowEdited)
                return false;
            int index = this.IndexOf(GridControl.NewItemRowHandle);
            if (index < 0 || index >= this.grid.Rows.Count || (focusNewRow && this.grid.CurrentCellAddress.Y != index))
                return false;
            this.grid.Busy++;
            try
            {
                if (this.grid.IsCurrentCellInEditMode && (!closeEditor || !this.grid.EndEdit(focusNewRow ? DataGridViewDataErrorContexts.Commit : DataGridViewDataErrorContexts.LeaveControl)))
                    return true;
                if (!this.LeaveRow(index))
                    return true;
                this.AfterRowChange();
            }
            finally
            {
                this.grid.Busy--;
                this.grid.EditRefused = false;
            }
            if (focusNewRow)
                this.FocusedRowHandle = GridControl.NewItemRowHandle;
            return true;
        }

        /// <summary>
        /// Escape with no cell being edited drops the focused new item row typed into, its values
        /// and its error with it: the fresh one that follows takes the current cell, in the same
        /// column (the grid has none once its only row went), and raises InitNewRow again when typed into.
        /// </summary>
        internal override bool CancelNewItemRow()
        {
            if (this.grid == null || this.newItemRow == null || !this.newItemRowEdited || this.grid.IsCurrentCellInEditMode
                || this.grid.CurrentCellAddress.Y != this.IndexOf(GridControl.NewItemRowHandle))
                return false;
            int column = this.grid.CurrentCellAddress.X;
            this.DeleteRows(new[] { this.newItemRow });
            this.grid.CurrentCell = this.grid.Rows[this.IndexOf(GridControl.NewItemRowHandle)].Cells[column];
            return true;
        }

        /// <summary>
        /// Shows the DataView's rows anew when the grid's row count has drifted from it (as a
        /// DataGridView may when a pending new row is saved), keeping the focused cell.
        /// </summary>
        void SyncRows()
        {
            if (this.grid == null || this.rows == null || this.grid.Rows.Count == this.rows.Count)
                return;
            Point cell = this.grid.CurrentCellAddress;
            this.quiet++;
            try
            {
                this.grid.CurrentCell = null;
                this.grid.BindRows(null);
                this.grid.BindRows(this.rows);
                if (cell.Y >= 0 && cell.Y < this.grid.Rows.Count && cell.X >= 0 && this.grid.Columns[cell.X].Visible)
                    this.grid.CurrentCell = this.grid.Rows[cell.Y].Cells[cell.X];
                int index = this.IndexOf(GridControl.NewItemRowHandle);
                if (index >= 0 && index < this.grid.Rows.Count)
                    this.grid.Rows[index].HeaderCell.Value = "*";
            }
            finally
            {
                this.quiet--;
            }
        }

        /// <summary>
        /// Raises ValidateRow for a changed row that is being left (see InvalidRowExceptionEventArgs
        /// for what a failure does); a valid row is saved and RowUpdated raised.
        /// </summary>
        internal override bool LeaveRow(int rowIndex)
        {
            if (this.quiet > 0 || this.rows == null || rowIndex >= this.rows.Count || rowIndex >= this.grid.Rows.Count)
                return true;
            DataRowView row = this.rows[rowIndex];
            if (row == this.newItemRow && !this.newItemRowEdited)
            {
                // Left empty it is no line: dropped before the grid's binding moves off it (which
                // would save it to the table); AfterRowChange puts a new one at the bottom.
                this.quiet++;
                try
                {
                    this.newItemRow = null;
                    row.CancelEdit();
                }
                finally
                {
                    this.quiet--;
                }
                return true;
            }
            if (!this.rowDirty && !row.IsNew)
                return true;
            int handle = this.HandleOf(rowIndex);
            ValidateRowEventArgs args = new ValidateRowEventArgs(handle, row);
            if (this.ValidateRow != null)
                this.ValidateRow(this, args);
            DataGridViewRow gridRow = this.grid.Rows[rowIndex];
            if (!args.Valid)
            {
                InvalidRowExceptionEventArgs failure = new InvalidRowExceptionEventArgs(handle, row, args.ErrorText);
                if (this.InvalidRowException != null)
                    this.InvalidRowException(this, failure);
                if (failure.ExceptionMode != ExceptionMode.Ignore)
                {
                    gridRow.ErrorText = failure.ErrorText ?? string.Empty;
                    if (failure.ExceptionMode == ExceptionMode.DisplayError)
                    {
                        Form form = this.grid.FindForm();
                        // This stub shows the error with only an OK button. DevExpress asks
                        // whether to correct the value, and answering No there drops the row's
                        // changes.
                        MessageBox.Show(form, failure.ErrorText, form != null ? form.Text : string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                gridRow.ErrorText = string.Empty;
                this.grid.CancelEdit();
                row.CancelEdit();
                this.rowDirty = false;
                if (row == this.newItemRow)
                    this.newItemRow = null;
                return true;
            }
            gridRow.ErrorText = string.Empty;
            this.rowDirty = false;
            CurrencyManager manager = this.grid.BindingContext != null ? this.grid.BindingContext[this.rows] as CurrencyManager : null;
            if (manager != null && manager.Position == rowIndex)
                manager.EndCurrentEdit();
            else
                row.EndEdit();
            if (row == this.newItemRow)
            {
                row.EndEdit();
                this.newItemRow = null;
            }
            int saved = -1;
            for (int i = 0; i < this.rows.Count && saved < 0; i++)
            {
                if (this.rows[i].Row == row.Row)
                    saved = i;
            }
            if (saved >= 0 && this.RowUpdated != null)
                this.RowUpdated(this, new RowObjectEventArgs(saved, row));
            return true;
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.CustomDrawCell == null || e.RowIndex < 0)
                return;
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            int handle = this.HandleOf(e.RowIndex);
            AppearanceObject appearance = new AppearanceObject();
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(handle, column, this.GetRowCellValue(handle, column), appearance);
            // This stub raises the event while formatting the cell, so only the back color, fore
            // color and font the handler sets on the appearance take effect. In DevExpress it is
            // raised while the cell is painted, and the handler can draw the cell itself.
            this.Raise(() => this.CustomDrawCell(this, args));
            if (!appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Font != null)
                e.CellStyle.Font = appearance.Font;
        }

        void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            GridColumn column = this.ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            int handle = this.HandleOf(e.RowIndex);
            if (this.RowCellClick != null)
                this.RowCellClick(this, new RowCellClickEventArgs(handle, column));
            RepositoryItemHyperLinkEdit link = column.ColumnEdit as RepositoryItemHyperLinkEdit;
            if (link != null)
                link.PerformClick(this);
        }

        /// <summary>A reload of the rows drops the new item row; it is back when the grid is used.</summary>
        void OnGridEnter(object sender, EventArgs e)
        {
            this.AfterRowChange();
        }

        void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            this.AfterRowChange();
            if (e.Button != MouseButtons.Right)
                return;
            DataGridView.HitTestInfo hit = this.grid.HitTest(e.X, e.Y);
            if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0 && this.grid.Columns[hit.ColumnIndex].Visible)
            {
                try
                {
                    this.grid.CurrentCell = this.grid.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
                }
                catch (InvalidOperationException)
                {
                    // The focused row failed validation and keeps the focus.
                }
            }
            if (this.PopupMenuShowing != null)
                this.PopupMenuShowing(this, new PopupMenuShowingEventArgs());
        }

        void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            if (this.MouseUp != null)
                this.MouseUp(this, e);
        }

        void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (this.KeyDown != null)
                this.KeyDown(this, e);
        }

        void OnColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.quiet > 0)
                return;
            GridColumn column = e.Column.Tag as GridColumn;
            if (column != null && this.DragObjectDrop != null)
                this.DragObjectDrop(this, new DragObjectDropEventArgs(column));
        }

        /// <summary>
        /// A value the cell cannot take (Mono raises DataError only for a commit) is shown as the
        /// cell's error instead of a dialog, and the row stays the one being edited, as after a
        /// refused ValidatingEditor; an exception of a ValidatingEditor handler is thrown on, as a
        /// handler's exception is.
        /// </summary>
        void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = this.validatorRunning;
            this.validatorRunning = false;
            if (e.ThrowException)
                return;
            this.grid.EditRefused = true;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Exception != null)
            {
                this.grid.RefusedCell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                this.grid.RefusedCell.ErrorText = e.Exception.Message;
            }
        }

        #endregion
    }
}
