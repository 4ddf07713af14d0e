// Stand-in for the DevExpress editors (DevExpress.XtraEditors): each stands on its nearest
// WinForms control and keeps EditValue in step with what it shows. BaseControl and BaseEdit are
// interfaces here, since the controls they cover stand on different WinForms classes; the files
// only cast to them to reach Enabled, EditValue, Text and Focus.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Any DevExpress control (editors and buttons alike).</summary>
    public interface BaseControl
    {
        bool Enabled { get; set; }
    }

    /// <summary>Any editor: a control with a value.</summary>
    public interface BaseEdit : BaseControl
    {
        object EditValue { get; set; }

        string Text { get; set; }

        bool Focus();
    }

    /// <summary>Applies an appearance (font, colours, text alignment) to a WinForms control.</summary>
    internal static class AppearanceApplier
    {
        public static void Apply(Control control, AppearanceObject appearance)
        {
            if (appearance.Font != null)
                control.Font = appearance.Font;
            if (!appearance.ForeColor.IsEmpty)
                control.ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty)
                control.BackColor = appearance.BackColor;
        }

        public static HorizontalAlignment Horizontal(AppearanceObject appearance, HorizontalAlignment fallback)
        {
            switch (appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Near: return HorizontalAlignment.Left;
                case HorzAlignment.Center: return HorizontalAlignment.Center;
                case HorzAlignment.Far: return HorizontalAlignment.Right;
                default: return fallback;
            }
        }

        /// <summary>Two values are the same edit value (null and DBNull alike).</summary>
        internal static bool SameValue(object a, object b)
        {
            if (a is DBNull)
                a = null;
            if (b is DBNull)
                b = null;
            return object.Equals(a, b);
        }
    }

    /// <summary>Stores an editor's new value and tells whether it differs from the old one.</summary>
    internal static class EditValueKeeper
    {
        public static bool Change(ref object editValue, object value)
        {
            bool changed = !AppearanceApplier.SameValue(editValue, value);
            editValue = value;
            return changed;
        }
    }

    /// <summary>A text box. A numeric mask lets only a number be typed and makes EditValue a decimal.</summary>
    public class TextEdit : TextBox, BaseEdit, ISupportInitialize
    {
        readonly RepositoryItemTextEdit properties;
        object editValue;
        bool showingValue;

        public TextEdit()
        {
            this.properties = this.CreateProperties();
            this.properties.Changed += delegate { this.ApplyProperties(); };
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties
        {
            get { return this.properties; }
        }

        /// <summary>The value; setting it shows it as text, typing sets it from the text.</summary>
        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                this.showingValue = true;
                try
                {
                    this.Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
                }
                finally
                {
                    this.showingValue = false;
                }
                this.ChangeEditValue(value);
            }
        }

        /// <summary>Setting the text sets the value from it, also when the text stays as it was.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (!this.showingValue)
                    this.ChangeEditValue(this.ValueFromText());
            }
        }

        bool IsNumeric
        {
            get { return this.properties.Mask.MaskType == MaskType.Numeric; }
        }

        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        protected virtual void ApplyProperties()
        {
            this.ReadOnly = this.properties.ReadOnly;
            // A MaxLength of 0 caps the text at 32767 characters in this stub, whereas DevExpress
            // treats 0 as no limit.
            this.MaxLength = this.properties.MaxLength > 0 ? this.properties.MaxLength : 32767;
            this.PasswordChar = this.properties.PasswordChar;
            this.BorderStyle = this.properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            AppearanceApplier.Apply(this, this.properties.Appearance);
            this.TextAlign = AppearanceApplier.Horizontal(this.properties.Appearance, HorizontalAlignment.Left);
        }

        void ChangeEditValue(object value)
        {
            if (EditValueKeeper.Change(ref this.editValue, value) && this.EditValueChanged != null)
                this.EditValueChanged(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!this.showingValue)
                this.ChangeEditValue(this.ValueFromText());
        }

        /// <summary>
        /// The typed text as a value: a decimal under a numeric mask (empty is 0; text that is no
        /// number, such as a lone sign, leaves the last value), else the text.
        /// </summary>
        object ValueFromText()
        {
            if (!this.IsNumeric)
                return this.Text;
            decimal number;
            string text = this.Text.Trim();
            if (text.Length == 0)
                return decimal.Zero;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                return number;
            return this.editValue;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // This stub only filters typed keys one at a time. Text such as 1-2, or letters that
            // are pasted, can still stand in the box, and ValueFromText then keeps the last value.
            // A DevExpress numeric mask keeps the text a valid number.
            if (this.IsNumeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
                string key = e.KeyChar.ToString();
                if (key != format.NumberDecimalSeparator && key != format.NegativeSign && key != format.NumberGroupSeparator)
                    e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        public void BeginInit() { this.properties.BeginInit(); }

        public void EndInit() { this.properties.EndInit(); }
    }

    /// <summary>A multi-line text box.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            this.Multiline = true;
            this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        /// <summary>The same setting as Properties.BorderStyle.</summary>
        public new BorderStyles BorderStyle
        {
            get { return this.Properties.BorderStyle; }
            set { this.Properties.BorderStyle = value; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            this.ScrollBars = this.Properties.ScrollBars;
        }
    }

    /// <summary>A number with up/down buttons; MinValue = MaxValue = 0 means no limits.</summary>
    public class SpinEdit : NumericUpDown, BaseEdit
    {
        readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

        public SpinEdit()
        {
            this.Minimum = decimal.MinValue;
            this.Maximum = decimal.MaxValue;
            this.properties.Changed += delegate { this.ApplyProperties(); };
            // A double click lands on the inner text box; the editor raises it as its own.
            foreach (Control part in this.Controls)
            {
                if (part is TextBox)
                    part.DoubleClick += delegate { this.OnDoubleClick(EventArgs.Empty); };
            }
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemSpinEdit Properties
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.Value; }
            set { this.Value = value == null || value is DBNull ? decimal.Zero : Convert.ToDecimal(value); }
        }

        void ApplyProperties()
        {
            if (this.properties.MinValue == 0 && this.properties.MaxValue == 0)
            {
                this.Maximum = decimal.MaxValue;
                this.Minimum = decimal.MinValue;
            }
            else
            {
                this.Maximum = decimal.MaxValue;
                this.Minimum = this.properties.MinValue;
                this.Maximum = this.properties.MaxValue;
            }
            this.ReadOnly = this.properties.ReadOnly;
            AppearanceApplier.Apply(this, this.properties.Appearance);
        }

        public override void UpButton()
        {
            if (!this.properties.ReadOnly)
                base.UpButton();
        }

        public override void DownButton()
        {
            if (!this.properties.ReadOnly)
                base.DownButton();
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (this.EditValueChanged != null)
                this.EditValueChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The base of the drop-down editors, on a ComboBox. Keeps its own EditValue (which may be a
    /// value the list lacks, as the files set values before the lists are filled) and shows the
    /// matching list entry. ReadOnly keeps the list shut and the keys from changing it.
    /// </summary>
    public abstract class PopupBaseEdit : ComboBox, BaseEdit, ISupportInitialize
    {
        readonly RepositoryItemPopupBase properties;
        object editValue;
        int showing;

        protected PopupBaseEdit()
        {
            this.properties = this.CreateProperties();
            this.properties.Changed += delegate { this.ApplyProperties(); };
            this.DropDownStyle = ComboBoxStyle.DropDown;
        }

        public event EventHandler EditValueChanged;

        protected RepositoryItemPopupBase PropertiesCore
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                this.ShowValue(value);
                this.ChangeEditValue(value);
            }
        }

        /// <summary>True while the editor itself is changing what it shows (no EditValue change from it).</summary>
        protected bool Showing
        {
            get { return this.showing > 0; }
        }

        protected abstract RepositoryItemPopupBase CreateProperties();

        /// <summary>The value the user's choice stands for.</summary>
        protected abstract object ValueFromSelection();

        /// <summary>Selects the list entry for the value.</summary>
        protected abstract void SelectValue(object value);

        protected virtual void ApplyProperties()
        {
            ComboBoxStyle style = this.properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (this.DropDownStyle != style)
            {
                this.BeginShow();
                try
                {
                    this.DropDownStyle = style;
                }
                finally
                {
                    this.EndShow();
                }
            }
            AppearanceApplier.Apply(this, this.properties.Appearance);
        }

        protected void ShowValue(object value)
        {
            this.BeginShow();
            try
            {
                this.SelectValue(value);
            }
            finally
            {
                this.EndShow();
            }
        }

        protected void BeginShow()
        {
            this.showing++;
        }

        protected void EndShow()
        {
            this.showing--;
        }

        protected void ChangeEditValue(object value)
        {
            if (EditValueKeeper.Change(ref this.editValue, value) && this.EditValueChanged != null)
                this.EditValueChanged(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!this.Showing)
                this.ChangeEditValue(this.ValueFromSelection());
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!this.Showing && this.DropDownStyle == ComboBoxStyle.DropDown && this.SelectedIndex < 0)
                this.ChangeEditValue(this.Text);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (this.properties.ReadOnly)
                this.BeginInvoke(new MethodInvoker(delegate { this.DroppedDown = false; }));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.properties.ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Delete
                || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Home || e.KeyCode == Keys.End || e.KeyCode == Keys.F4))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.properties.ReadOnly)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.properties.ReadOnly)
                return;
            base.OnMouseWheel(e);
        }

        public void BeginInit() { this.properties.BeginInit(); }

        public void EndInit() { this.properties.EndInit(); }
    }

    /// <summary>A combo box whose list is Properties.Items; EditValue is the chosen item (or typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)this.PropertiesCore; }
        }

        protected override RepositoryItemPopupBase CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!this.SameItems())
            {
                this.BeginShow();
                try
                {
                    this.BeginUpdate();
                    this.Items.Clear();
                    foreach (object item in this.Properties.Items)
                        this.Items.Add(item);
                    this.EndUpdate();
                    this.SelectValue(this.EditValue);
                }
                finally
                {
                    this.EndShow();
                }
            }
        }

        bool SameItems()
        {
            if (this.Items.Count != this.Properties.Items.Count)
                return false;
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (!object.Equals(this.Items[i], this.Properties.Items[i]))
                    return false;
            }
            return true;
        }

        protected override object ValueFromSelection()
        {
            return this.SelectedIndex >= 0 ? this.SelectedItem : (this.DropDownStyle == ComboBoxStyle.DropDown ? (object)this.Text : null);
        }

        protected override void SelectValue(object value)
        {
            int index = -1;
            if (value != null && !(value is DBNull))
            {
                index = this.Items.IndexOf(value);
                if (index < 0)
                {
                    string text = Convert.ToString(value);
                    for (int i = 0; i < this.Items.Count && index < 0; i++)
                    {
                        if (Convert.ToString(this.Items[i]) == text)
                            index = i;
                    }
                }
            }
            this.SelectedIndex = index;
            if (index < 0 && this.DropDownStyle == ComboBoxStyle.DropDown)
                this.Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
        }
    }

    /// <summary>
    /// A pick list over Properties.DataSource (DataTable or DataView): shows DisplayMember,
    /// EditValue is the ValueMember of the chosen row.
    /// </summary>
    public abstract class LookUpEditBase : PopupBaseEdit
    {
        object boundSource;

        protected LookUpEditBase()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        RepositoryItemLookUpEditBase LookUpProperties
        {
            get { return (RepositoryItemLookUpEditBase)this.PropertiesCore; }
        }

        protected override void ApplyProperties()
        {
            AppearanceApplier.Apply(this, this.PropertiesCore.Appearance);
            RepositoryItemLookUpEditBase p = this.LookUpProperties;
            if (object.ReferenceEquals(this.boundSource, p.DataSource) && this.DisplayMember == p.DisplayMember && this.ValueMember == p.ValueMember)
                return;
            this.BeginShow();
            try
            {
                this.DataSource = null;
                this.DisplayMember = p.DisplayMember;
                this.ValueMember = p.ValueMember;
                this.DataSource = p.DataSource;
                this.boundSource = p.DataSource;
                this.SelectValue(this.EditValue);
            }
            finally
            {
                this.EndShow();
            }
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            this.BeginShow();
            try
            {
                base.OnBindingContextChanged(e);
                this.SelectValue(this.EditValue);
            }
            finally
            {
                this.EndShow();
            }
        }

        protected override object ValueFromSelection()
        {
            if (this.SelectedIndex < 0)
                return null;
            return string.IsNullOrEmpty(this.ValueMember) ? this.SelectedItem : this.SelectedValue;
        }

        protected override void SelectValue(object value)
        {
            if (value == null || value is DBNull || this.DataSource == null)
            {
                this.SelectedIndex = -1;
                return;
            }
            if (string.IsNullOrEmpty(this.ValueMember))
            {
                this.SelectedIndex = this.Items.IndexOf(value);
                return;
            }
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (AppearanceApplier.SameValue(this.FilterItemOnProperty(this.Items[i], this.ValueMember), value)
                    || Convert.ToString(this.FilterItemOnProperty(this.Items[i], this.ValueMember)) == Convert.ToString(value))
                {
                    this.SelectedIndex = i;
                    return;
                }
            }
            this.SelectedIndex = -1;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)this.PropertiesCore; }
        }

        protected override RepositoryItemPopupBase CreateProperties()
        {
            return new RepositoryItemLookUpEdit();
        }
    }

    /// <summary>A look-up whose list can be searched by typing the start of an entry.</summary>
    public class SearchLookUpEdit : LookUpEditBase
    {
        public SearchLookUpEdit()
        {
            // Prefix auto-complete stands in for the searchable grid that the DevExpress editor
            // drops down. So entries match here only by their start, not by text found anywhere in
            // a row.
            this.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        public RepositoryItemSearchLookUpEdit Properties
        {
            get { return (RepositoryItemSearchLookUpEdit)this.PropertiesCore; }
        }

        protected override RepositoryItemPopupBase CreateProperties()
        {
            return new RepositoryItemSearchLookUpEdit();
        }
    }

    /// <summary>A date picker; EditValue may be null, which shows an empty box.</summary>
    public class DateEdit : DateTimePicker, BaseEdit, ISupportInitialize
    {
        readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();
        object editValue;
        bool showing;

        public DateEdit()
        {
            this.Format = DateTimePickerFormat.Short;
            this.properties.Changed += delegate { AppearanceApplier.Apply(this, this.properties.Appearance); };
            this.ShowDate(null);
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemDateEdit Properties
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (value is string && ((string)value).Trim().Length > 0)
                    value = Convert.ToDateTime(value);
                this.ShowDate(value);
                this.ChangeEditValue(value);
            }
        }

        /// <summary>The date; DateTime.MinValue while there is none.</summary>
        public DateTime DateTime
        {
            get { return this.editValue is DateTime ? (DateTime)this.editValue : DateTime.MinValue; }
            set { this.EditValue = value; }
        }

        void ShowDate(object value)
        {
            this.showing = true;
            try
            {
                if (value is DateTime && (DateTime)value >= this.MinDate && (DateTime)value <= this.MaxDate)
                {
                    this.Format = DateTimePickerFormat.Short;
                    this.Value = (DateTime)value;
                }
                else
                {
                    this.Format = DateTimePickerFormat.Custom;
                    this.CustomFormat = " ";
                }
            }
            finally
            {
                this.showing = false;
            }
        }

        void ChangeEditValue(object value)
        {
            if (EditValueKeeper.Change(ref this.editValue, value) && this.EditValueChanged != null)
                this.EditValueChanged(this, EventArgs.Empty);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (this.showing)
                return;
            if (this.properties.ReadOnly)
            {
                this.ShowDate(this.editValue);
                return;
            }
            this.Format = DateTimePickerFormat.Short;
            this.ChangeEditValue(this.Value);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.properties.ReadOnly)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        public void BeginInit() { this.properties.BeginInit(); }

        public void EndInit() { this.properties.EndInit(); }
    }

    /// <summary>A check box; EditValue is Checked. EditValueChanging may cancel a click.</summary>
    public class CheckEdit : CheckBox, BaseEdit, ISupportInitialize
    {
        readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            this.properties.Changed += delegate
            {
                if (this.properties.Caption != null)
                    this.Text = this.properties.Caption;
                AppearanceApplier.Apply(this, this.properties.Appearance);
            };
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public RepositoryItemCheckEdit Properties
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.Checked; }
            set { this.Checked = value != null && !(value is DBNull) && Convert.ToBoolean(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.properties.ReadOnly)
                return;
            ChangingEventArgs args = new ChangingEventArgs(this.Checked, !this.Checked);
            if (this.EditValueChanging != null)
                this.EditValueChanging(this, args);
            if (args.Cancel)
                return;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (this.EditValueChanged != null)
                this.EditValueChanged(this, EventArgs.Empty);
        }

        public void BeginInit() { this.properties.BeginInit(); }

        public void EndInit() { this.properties.EndInit(); }
    }

    /// <summary>A picture box; EditValue is the image, NullText is drawn while there is none.</summary>
    public class PictureEdit : PictureBox, BaseEdit
    {
        readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();

        public PictureEdit()
        {
            this.properties.Changed += delegate { this.ApplyProperties(); };
            this.ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.Image; }
            // Only an Image is shown in this stub; anything else, such as a byte array, clears the
            // picture. DevExpress also loads the image from such bytes.
            set { this.Image = value as Image; }
        }

        void ApplyProperties()
        {
            this.SizeMode = this.properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage
                : this.properties.PictureAlignment == ContentAlignment.MiddleCenter ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (this.Image == null && !string.IsNullOrEmpty(this.properties.NullText))
                TextRenderer.DrawText(pe.Graphics, this.properties.NullText, this.Font, this.ClientRectangle, this.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
