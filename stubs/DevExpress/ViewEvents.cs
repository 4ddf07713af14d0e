// Stand-in for DevExpress grid view events (DevExpress.XtraGrid.Views.Base and .Views.Grid):
// their arguments and handlers, and the enums of the grid view options.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A cell's value changed (or, for CellValueChanging, is being changed in its editor).</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>A row is about to be saved; Valid = false keeps the user on it.</summary>
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row)
        {
            this.RowHandle = rowHandle;
            this.Row = row;
            this.Valid = true;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }

        public bool Valid { get; set; }

        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    /// <summary>
    /// A row failed ValidateRow. ExceptionMode says what follows: DisplayError shows ErrorText and
    /// keeps the user on the row, NoAction keeps the user on the row silently, Ignore drops the
    /// row's changes.
    /// </summary>
    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText)
        {
            this.RowHandle = rowHandle;
            this.Row = row;
            this.ErrorText = errorText;
            this.ExceptionMode = ExceptionMode.DisplayError;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }

        public string ErrorText { get; set; }

        public ExceptionMode ExceptionMode { get; set; }
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            this.PrevFocusedRowHandle = prevFocusedRowHandle;
            this.FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            this.PrevFocusedColumn = prevFocusedColumn;
            this.FocusedColumn = focusedColumn;
        }

        public GridColumn PrevFocusedColumn { get; private set; }

        public GridColumn FocusedColumn { get; private set; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    /// <summary>A cell is being drawn; the handler may change its Appearance.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.CellValue = cellValue;
            this.Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>Something (a column header) was dragged to a new place.</summary>
    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject)
        {
            this.DragObject = dragObject;
        }

        public object DragObject { get; private set; }
    }

    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

    /// <summary>A row was saved (RowUpdated).</summary>
    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
        {
            this.RowHandle = rowHandle;
            this.Row = row;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, RowFocus }

    /// <summary>Bottom shows an empty row under the rows where a new row is typed.</summary>
    public enum NewItemRowPosition { None, Bottom }

    public enum GridMultiSelectMode { CellSelect, RowSelect }

    /// <summary>An editor is about to open in a cell.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, object cellValue, RepositoryItem repositoryItem)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
            this.CellValue = cellValue;
            this.RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>The grid's own context menu is about to show; Allow = false stops it.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs()
        {
            this.Allow = true;
        }

        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellClickEventArgs : EventArgs
    {
        public RowCellClickEventArgs(int rowHandle, GridColumn column)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>The user started a new row; RowHandle is GridControl.NewItemRowHandle.</summary>
    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
        {
            this.RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class GridOptionsView
    {
        readonly GridView view;
        bool columnAutoWidth = true;
        NewItemRowPosition newItemRowPosition;

        internal GridOptionsView(GridView view)
        {
            this.view = view;
            this.ShowGroupPanel = true;
        }

        /// <summary>The stand-in grid has no group panel; the setting is kept.</summary>
        public bool ShowGroupPanel { get; set; }

        public bool ColumnAutoWidth
        {
            get { return this.columnAutoWidth; }
            set { this.columnAutoWidth = value; this.view.OnOptionsChanged(); }
        }

        public NewItemRowPosition NewItemRowPosition
        {
            get { return this.newItemRowPosition; }
            set { this.newItemRowPosition = value; this.view.OnOptionsChanged(); }
        }
    }

    public class GridOptionsSelection
    {
        readonly GridView view;
        bool multiSelect;
        GridMultiSelectMode multiSelectMode;

        internal GridOptionsSelection(GridView view)
        {
            this.view = view;
            this.EnableAppearanceFocusedCell = true;
        }

        public bool MultiSelect
        {
            get { return this.multiSelect; }
            set { this.multiSelect = value; this.view.OnOptionsChanged(); }
        }

        public GridMultiSelectMode MultiSelectMode
        {
            get { return this.multiSelectMode; }
            set { this.multiSelectMode = value; this.view.OnOptionsChanged(); }
        }

        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsNavigation
    {
        public GridOptionsNavigation()
        {
            this.AutoMoveRowFocus = true;
        }

        public bool AutoMoveRowFocus { get; set; }

        /// <summary>Tab moves between cells (the grid's own behaviour) rather than out of the grid.</summary>
        public bool UseTabKey { get; set; }
    }

    public class GridOptionsBehavior
    {
        readonly GridView view;
        bool editable = true;

        internal GridOptionsBehavior(GridView view)
        {
            this.view = view;
        }

        public bool Editable
        {
            get { return this.editable; }
            set { this.editable = value; this.view.OnOptionsChanged(); }
        }
    }

    /// <summary>The filter settings of a view (the stand-in grid has no filter editor).</summary>
    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; }

        public bool AllowFilterEditor { get; set; }

        public bool AllowMRUFilterList { get; set; }

        public bool ShowAllTableValuesInFilterPopup { get; set; }

        public bool UseNewCustomFilterDialog { get; set; }
    }

    /// <summary>The appearances used when the view is printed.</summary>
    public class GridAppearancePrint
    {
        public GridAppearancePrint()
        {
            this.GroupRow = new AppearanceObject();
        }

        public AppearanceObject GroupRow { get; private set; }
    }
}
