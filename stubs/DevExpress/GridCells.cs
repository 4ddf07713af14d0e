// Stand-in for the DevExpress in-place editors of grid cells: a grid column's ColumnEdit
// (RepositoryItemComboBox, a look-up, RepositoryItemDateEdit, or a text editor) decides how its
// cells are edited in the DataGridView; look-up cells show the display text of their value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A grid column whose cells are edited by the column's repository item.</summary>
    internal class RepositoryColumn : DataGridViewTextBoxColumn
    {
        public RepositoryColumn()
        {
            this.CellTemplate = new RepositoryCell();
        }
    }

    /// <summary>The entries of a look-up item: each value with its display text.</summary>
    internal static class LookupEntries
    {
        public static List<KeyValuePair<object, string>> Of(RepositoryItemLookUpEditBase item)
        {
            List<KeyValuePair<object, string>> entries = new List<KeyValuePair<object, string>>();
            DataView view = item.DataSource as DataView;
            if (view == null && item.DataSource is DataTable)
                view = ((DataTable)item.DataSource).DefaultView;
            // In this stub only a DataView or DataTable source gives entries, and any other source
            // gives none, while a DevExpress look-up also lists the rows of other list sources.
            if (view == null)
                return entries;
            DataColumnCollection columns = view.Table.Columns;
            bool hasValue = columns.Contains(item.ValueMember);
            bool hasText = columns.Contains(item.DisplayMember);
            foreach (DataRowView row in view)
            {
                object value = hasValue ? row[item.ValueMember] : row[0];
                string text = Convert.ToString(hasText ? row[item.DisplayMember] : value);
                entries.Add(new KeyValuePair<object, string>(value, text));
            }
            return entries;
        }

        public static string TextOf(RepositoryItemLookUpEditBase item, object value)
        {
            foreach (KeyValuePair<object, string> entry in Of(item))
            {
                if (object.Equals(entry.Key, value) || Convert.ToString(entry.Key) == Convert.ToString(value))
                    return entry.Value;
            }
            return null;
        }

        public static object ValueOf(RepositoryItemLookUpEditBase item, string text)
        {
            foreach (KeyValuePair<object, string> entry in Of(item))
            {
                if (entry.Value == text)
                    return entry.Key;
            }
            return null;
        }
    }

    internal class RepositoryCell : DataGridViewTextBoxCell
    {
        RepositoryItem Editor
        {
            get
            {
                GridColumn column = this.OwningColumn != null ? this.OwningColumn.Tag as GridColumn : null;
                return column != null ? column.ColumnEdit : null;
            }
        }

        public override Type EditType
        {
            get
            {
                RepositoryItem editor = this.Editor;
                if (editor is RepositoryItemDateEdit)
                    return typeof(DateCellEditor);
                if (editor is RepositoryItemComboBox || editor is RepositoryItemLookUpEditBase)
                    return typeof(ComboCellEditor);
                return base.EditType;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboCellEditor combo = this.DataGridView.EditingControl as ComboCellEditor;
            if (combo != null)
                combo.Show(this.Editor, initialFormattedValue as string);
            DateCellEditor date = this.DataGridView.EditingControl as DateCellEditor;
            if (date != null)
                date.Show(initialFormattedValue as string);
            TextBox text = this.DataGridView.EditingControl as TextBox;
            RepositoryItemTextEdit textEditor = this.Editor as RepositoryItemTextEdit;
            // The password character masks the text only while the cell is being edited in this
            // stub, whereas DevExpress also masks the text drawn in the cell.
            if (text != null && textEditor != null && textEditor.PasswordChar != '\0')
                text.PasswordChar = textEditor.PasswordChar;
        }

        /// <summary>
        /// Look-up cells show the display text of their value. The display format applies only to
        /// what is drawn; an editor starts from the plain value so that it reads back.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            RepositoryItemLookUpEditBase lookup = this.Editor as RepositoryItemLookUpEditBase;
            if (lookup != null && value != null && !(value is DBNull))
                return LookupEntries.TextOf(lookup, value) ?? Convert.ToString(value);
            if ((context & DataGridViewDataErrorContexts.Display) == 0)
            {
                if (value == null || value is DBNull)
                    return string.Empty;
                if (value is DateTime)
                    return ((DateTime)value).ToString(CultureInfo.CurrentCulture);
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>The commit of an edit stores the value of the view's ValidatingEditor handler.</summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            GridControl grid = this.DataGridView as GridControl;
            GridView view = grid != null ? grid.MainView as GridView : null;
            return base.SetValue(rowIndex, view != null ? view.CommittedValue(value, this.ValueType) : value);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            RepositoryItemLookUpEditBase lookup = this.Editor as RepositoryItemLookUpEditBase;
            if (lookup != null)
            {
                string text = formattedValue as string;
                if (string.IsNullOrEmpty(text))
                    return DBNull.Value;
                object value = LookupEntries.ValueOf(lookup, text) ?? text;
                if (this.ValueType != null && this.ValueType != typeof(object) && !this.ValueType.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, this.ValueType, CultureInfo.CurrentCulture);
                return value;
            }
            // An emptied cell of a number field that held a number takes that type's 0; one that held
            // no value, and an emptied date cell, hold none (the field refuses the empty text).
            DataView rows = this.DataGridView is GridControl ? ((GridControl)this.DataGridView).DataViewOf() : null;
            DataColumn field = rows != null ? rows.Table.Columns[this.OwningColumn.DataPropertyName] : null;
            if (string.Empty.Equals(formattedValue) && field != null && field.DataType.IsValueType)
            {
                TypeCode type = Type.GetTypeCode(field.DataType);
                object held = this.RowIndex >= 0 ? this.GetValue(this.RowIndex) : null;
                if (type >= TypeCode.SByte && type <= TypeCode.Decimal && held != null && !(held is DBNull))
                    return Convert.ChangeType(0, field.DataType, CultureInfo.InvariantCulture);
                return DBNull.Value;
            }
            DataGridViewCellStyle plain = new DataGridViewCellStyle(cellStyle);
            plain.Format = string.Empty;
            return base.ParseFormattedValue(formattedValue, plain, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>The editing control of combo box and look-up cells: a list of texts to pick from.</summary>
    internal class ComboCellEditor : ComboBox, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set { this.Text = value as string; }
        }

        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        internal void Show(RepositoryItem editor, string text)
        {
            this.Items.Clear();
            RepositoryItemComboBox combo = editor as RepositoryItemComboBox;
            RepositoryItemLookUpEditBase lookup = editor as RepositoryItemLookUpEditBase;
            if (combo != null)
            {
                foreach (object item in combo.Items)
                    this.Items.Add(Convert.ToString(item));
                this.DropDownStyle = combo.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
            else if (lookup != null)
            {
                foreach (KeyValuePair<object, string> entry in LookupEntries.Of(lookup))
                    this.Items.Add(entry.Value);
                this.DropDownStyle = ComboBoxStyle.DropDown;
                this.AutoCompleteSource = AutoCompleteSource.ListItems;
                this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
            int index = text != null ? this.Items.IndexOf(text) : -1;
            this.SelectedIndex = index;
            if (index < 0 && this.DropDownStyle == ComboBoxStyle.DropDown)
                this.Text = text ?? string.Empty;
            this.EditingControlValueChanged = false;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.F4:
                    return true;
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return this.DropDownStyle == ComboBoxStyle.DropDown;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll && this.DropDownStyle == ComboBoxStyle.DropDown)
                this.SelectAll();
        }

        void NoteChange()
        {
            this.EditingControlValueChanged = true;
            if (this.EditingControlDataGridView != null)
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.NoteChange();
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);
            this.NoteChange();
        }
    }

    /// <summary>The editing control of date cells.</summary>
    internal class DateCellEditor : DateTimePicker, IDataGridViewEditingControl
    {
        public DateCellEditor()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public object EditingControlFormattedValue
        {
            get { return this.Value.ToString(CultureInfo.CurrentCulture); }
            set { this.Show(value as string); }
        }

        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        internal void Show(string text)
        {
            DateTime date;
            this.Value = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                && date >= this.MinDate && date <= this.MaxDate ? date : DateTime.Today;
            this.EditingControlValueChanged = false;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            this.EditingControlValueChanged = true;
            if (this.EditingControlDataGridView != null)
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
