using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The styling of the forms' buttons, panels, grids and columns, the grid columns the list windows
/// add by code, and the number and date formats of their editors: quantities with
/// AppSettings.QuantityDecimals, amounts and prices with AppSettings.DecimalPlaces, totals with
/// AppSettings.TotalDecimals. Each job has one member; the other names call it.
/// </summary>
internal sealed partial class DataHelper
{
    // ---------------------------------------------------------------- buttons and panels

    /// <summary>A button shows its picture before its text; a panel and any other control take the window font.</summary>
    public static void ApplyStyle(Control control)
    {
        if (control == null)
        {
            return;
        }
        ButtonBase button = control as ButtonBase;
        if (button != null)
        {
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }
        control.Font = Control.DefaultFont;
    }

    public static void ajtk(SimpleButton button) { ApplyStyle(button); }
    public static void ajtk(DropDownButton button) { ApplyStyle(button); }
    public static void ajtk(PanelControl panel) { ApplyStyle(panel); }
    public static void StyleControl(Control control) { ApplyStyle(control); }

    // ---------------------------------------------------------------- grids and columns

    /// <summary>A grid shows no group panel and keeps its columns' widths.</summary>
    public static void ApplyGridStyle(GridView view)
    {
        view.OptionsView.ShowGroupPanel = false;
        view.OptionsView.ColumnAutoWidth = false;
    }

    public static void ajtl(GridView view) { ApplyGridStyle(view); }

    /// <summary>A column's header is centred over it.</summary>
    public static void ApplyColumnStyle(GridColumn column)
    {
        column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
    }

    public static void ajtq(GridColumn column) { ApplyColumnStyle(column); }

    /// <summary>
    /// Adds a column for the field to the view: its caption and name, width, whether its cells can
    /// be edited, a display format (none when empty), and where it shows (visible at visibleIndex,
    /// or loaded but hidden).
    /// </summary>
    public static GridColumn AddColumn(GridView view, string caption, string fieldName, string name, int width, bool editable,
        string format, bool visible, int visibleIndex)
    {
        GridColumn column = new GridColumn();
        column.Caption = caption;
        column.FieldName = fieldName;
        column.Name = name;
        column.Width = width;
        column.OptionsColumn.AllowEdit = editable;
        if (!string.IsNullOrEmpty(format))
        {
            column.DisplayFormat.FormatString = format;
            column.DisplayFormat.FormatType = FormatType.Numeric;
        }
        view.Columns.Add(column);
        if (visible)
        {
            column.VisibleIndex = visibleIndex;
        }
        else
        {
            column.Visible = false;
        }
        return column;
    }

    public static GridColumn ajtk(GridView view, string caption, string fieldName, string name, int width, bool editable, string format, bool visible, int visibleIndex)
    {
        return AddColumn(view, caption, fieldName, name, width, editable, format, visible, visibleIndex);
    }

    public static GridColumn AddGridColumn(GridView view, string caption, string fieldName, string name, int width, bool editable, string format, bool visible, int visibleIndex)
    {
        return AddColumn(view, caption, fieldName, name, width, editable, format, visible, visibleIndex);
    }

    // ---------------------------------------------------------------- number formats

    private static string NumberFormat(int decimals)
    {
        return "n" + decimals.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>A column shows its numbers with that many decimals, aligned right.</summary>
    private static void FormatColumn(GridColumn column, int decimals)
    {
        column.DisplayFormat.FormatType = FormatType.Numeric;
        column.DisplayFormat.FormatString = NumberFormat(decimals);
        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
    }

    /// <summary>A cell editor takes only a number and shows it with that many decimals.</summary>
    private static void FormatItem(RepositoryItemTextEdit item, int decimals)
    {
        item.Mask.MaskType = MaskType.Numeric;
        item.Mask.EditMask = NumberFormat(decimals);
        item.DisplayFormat.FormatType = FormatType.Numeric;
        item.DisplayFormat.FormatString = NumberFormat(decimals);
        item.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
    }

    /// <summary>An editor takes only a number, aligned right, shown with that many decimals; readOnly locks it.</summary>
    private static void FormatEdit(TextEdit edit, int decimals, bool readOnly)
    {
        FormatItem(edit.Properties, decimals);
        if (readOnly)
        {
            edit.Properties.ReadOnly = true;
        }
    }

    public static void FormatQuantityEdit(TextEdit edit, bool readOnly) { FormatEdit(edit, AppSettings.QuantityDecimals, readOnly); }
    public static void ajtl(TextEdit edit, bool readOnly) { FormatQuantityEdit(edit, readOnly); }

    public static void FormatAmountEdit(TextEdit edit, bool readOnly) { FormatEdit(edit, AppSettings.TotalDecimals, readOnly); }
    public static void ajtk(TextEdit edit, bool readOnly) { FormatAmountEdit(edit, readOnly); }

    /// <summary>A rate (exchange rate, percentage) is typed as a number with the amount decimals.</summary>
    public static void FormatRateEdit(TextEdit edit) { FormatEdit(edit, AppSettings.DecimalPlaces, false); }
    public static void ajto(TextEdit edit) { FormatRateEdit(edit); }
    public static void FormatNumberBox(TextEdit edit) { FormatRateEdit(edit); }

    public static void FormatQuantityItem(RepositoryItemTextEdit item) { FormatItem(item, AppSettings.QuantityDecimals); }
    public static void ajtl(RepositoryItemTextEdit item) { FormatQuantityItem(item); }
    public static void FormatNumberEditor(RepositoryItemTextEdit item) { FormatQuantityItem(item); }

    public static void FormatAmountItem(RepositoryItemTextEdit item) { FormatItem(item, AppSettings.DecimalPlaces); }
    public static void ajtm(RepositoryItemTextEdit item) { FormatAmountItem(item); }
    public static void ajtn(RepositoryItemTextEdit item) { FormatAmountItem(item); }
    public static void FormatAmountEditor(RepositoryItemTextEdit item) { FormatAmountItem(item); }

    /// <summary>A cell editor of a rate: a number with the total decimals.</summary>
    public static void FormatRateItem(RepositoryItemTextEdit item) { FormatItem(item, AppSettings.TotalDecimals); }
    public static void ajto(RepositoryItemTextEdit item) { FormatRateItem(item); }
    public static void ajtp(RepositoryItemTextEdit item) { FormatRateItem(item); }

    public static void FormatNumberColumn(GridColumn column) { FormatColumn(column, AppSettings.QuantityDecimals); }
    public static void ajtm(GridColumn column) { FormatNumberColumn(column); }
    public static void ajtp(GridColumn column) { FormatNumberColumn(column); }

    public static void FormatAmountColumn(GridColumn column) { FormatColumn(column, AppSettings.DecimalPlaces); }
    public static void ajtn(GridColumn column) { FormatAmountColumn(column); }

    public static void FormatRateColumn(GridColumn column) { FormatColumn(column, AppSettings.TotalDecimals); }
    public static void ajto(GridColumn column) { FormatRateColumn(column); }

    // ---------------------------------------------------------------- dates

    /// <summary>A new document's date shows the time as well, since it is stamped when saved.</summary>
    public static void ShowDateTime(DateEdit edit)
    {
        DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
        edit.Format = DateTimePickerFormat.Custom;
        edit.CustomFormat = format.ShortDatePattern + " " + format.ShortTimePattern;
    }

    public static void ajtl(DateEdit edit) { ShowDateTime(edit); }
    public static void FormatDateTimeEdit(DateEdit edit) { ShowDateTime(edit); }

    /// <summary>A saved document's date shows the day only.</summary>
    public static void ShowDateOnly(DateEdit edit)
    {
        edit.Format = DateTimePickerFormat.Short;
    }

    public static void ajtk(DateEdit edit) { ShowDateOnly(edit); }
    public static void FormatDateEdit(DateEdit edit) { ShowDateOnly(edit); }
}
