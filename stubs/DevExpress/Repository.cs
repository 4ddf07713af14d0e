// Stand-in for DevExpress.XtraEditors.Repository (and the namespace the program's files spell
// DevExpress.XtraEditors.Reralvotray): the settings of each editor kind. An editor control keeps
// its settings in one of these (its Properties) and applies them when they change; a grid column
// uses one (ColumnEdit) as the editor of its cells.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The base of the editor settings. Changed is raised after each setting (once at EndInit
    /// while the designer code is setting them up).
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        int initDepth;
        bool changedDuringInit;
        bool readOnly;
        BorderStyles borderStyle;

        public RepositoryItem()
        {
            this.Appearance = new AppearanceObject();
            this.AppearanceDisabled = new AppearanceObject();
            this.Appearance.Changed += delegate { this.OnChanged(); };
            this.AppearanceDisabled.Changed += delegate { this.OnChanged(); };
            this.AutoHeight = true;
        }

        public event EventHandler Changed;

        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceDisabled { get; private set; }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; this.OnChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; this.OnChanged(); }
        }

        public void BeginInit()
        {
            this.initDepth++;
        }

        public void EndInit()
        {
            if (this.initDepth > 0)
                this.initDepth--;
            if (this.initDepth == 0 && this.changedDuringInit)
            {
                this.changedDuringInit = false;
                this.OnChanged();
            }
        }

        protected void OnChanged()
        {
            if (this.initDepth > 0)
            {
                this.changedDuringInit = true;
                return;
            }
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        char passwordChar;

        public RepositoryItemTextEdit()
        {
            this.Mask = new MaskProperties();
            this.DisplayFormat = new FormatInfo();
            this.EditFormat = new FormatInfo();
        }

        public MaskProperties Mask { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public FormatInfo EditFormat { get; private set; }

        public bool ValidateOnEnterKey { get; set; }

        public int MaxLength
        {
            get { return this.maxLength; }
            set { this.maxLength = value; this.OnChanged(); }
        }

        public char PasswordChar
        {
            get { return this.passwordChar; }
            set { this.passwordChar = value; this.OnChanged(); }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        ScrollBars scrollBars = ScrollBars.Vertical;

        public ScrollBars ScrollBars
        {
            get { return this.scrollBars; }
            set { this.scrollBars = value; this.OnChanged(); }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            this.Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return this.textEditStyle; }
            set { this.textEditStyle = value; this.OnChanged(); }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
    }

    /// <summary>The list of a combo box; Changed is raised when items are added or removed.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        public event EventHandler Changed;

        public void AddRange(object[] items)
        {
            foreach (object item in items)
                this.Items.Add(item);
            this.OnChanged();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            this.OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.OnChanged();
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            this.OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.OnChanged();
        }

        void OnChanged()
        {
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            this.Items = new ComboBoxItemCollection();
            this.Items.Changed += delegate { this.OnChanged(); };
        }

        public ComboBoxItemCollection Items { get; private set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            this.VistaTimeProperties = new RepositoryItemButtonEdit();
        }

        /// <summary>Settings of the time part of the date editor.</summary>
        public RepositoryItemButtonEdit VistaTimeProperties { get; private set; }
    }

    /// <summary>A list to pick from: DataSource (a DataTable or DataView) with the value and display fields.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        string valueMember = string.Empty;
        string displayMember = string.Empty;

        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; this.OnChanged(); }
        }

        public string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value ?? string.Empty; this.OnChanged(); }
        }

        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value ?? string.Empty; this.OnChanged(); }
        }

        /// <summary>
        /// Setting NullText raises no Changed in this stub, so an editor already shown keeps its
        /// old text; DevExpress applies the new text to the editor.
        /// </summary>
        public string NullText { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
    }

    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        /// <summary>The grid view that lists the rows to pick from.</summary>
        public GridView View { get; set; }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public bool ShowClearButton { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal minValue;
        decimal maxValue;

        public decimal MinValue
        {
            get { return this.minValue; }
            set { this.minValue = value; this.OnChanged(); }
        }

        public decimal MaxValue
        {
            get { return this.maxValue; }
            set { this.maxValue = value; this.OnChanged(); }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.OnChanged(); }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode;
        ContentAlignment pictureAlignment = ContentAlignment.MiddleCenter;

        public PictureSizeMode SizeMode
        {
            get { return this.sizeMode; }
            set { this.sizeMode = value; this.OnChanged(); }
        }

        public ContentAlignment PictureAlignment
        {
            get { return this.pictureAlignment; }
            set { this.pictureAlignment = value; this.OnChanged(); }
        }

        public string NullText { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int maximum = 100;

        public int Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; this.OnChanged(); }
        }
    }

    /// <summary>A cell that shows an image and raises Click when clicked.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public Image Image { get; set; }

        public HorzAlignment ImageAlignment { get; set; }

        public event EventHandler Click;

        /// <summary>Raises Click for a click on a cell that this item edits.</summary>
        public void PerformClick(object sender)
        {
            if (this.Click != null)
                this.Click(sender, EventArgs.Empty);
        }
    }

    /// <summary>The editors a grid control owns (RepositoryItems).</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
                this.Add(item);
        }
    }
}

namespace DevExpress.XtraEditors.Reralvotray
{
    /// <summary>The files' other spelling of RepositoryItem: a plain text editor for a grid column.</summary>
    public class ReralvotrayItem : DevExpress.XtraEditors.Repository.RepositoryItem
    {
    }

    public class ReralvotrayItemTextEdit : ReralvotrayItem
    {
    }
}
