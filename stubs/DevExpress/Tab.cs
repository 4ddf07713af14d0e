// Stand-in for DevExpress.XtraTab (tab control and pages, on TabControl/TabPage) and
// DevExpress.XtraLayout (the empty space item of a layout).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// This stub has no Left, which the library's TabHeaderLocation also offers.
    /// </summary>
    public enum TabHeaderLocation { Top, Right, Bottom }

    public partial class XtraTabPage : TabPage
    {
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            this.PrevPage = prevPage;
            this.Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>The pages of a tab control.</summary>
    public class XtraTabPageCollection
    {
        readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.owner.BaseTabPages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)this.owner.BaseTabPages[index]; }
        }

        public void Add(XtraTabPage page)
        {
            this.owner.BaseTabPages.Add(page);
            this.owner.OnPageAdded(page);
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
                this.Add(page);
        }
    }

    /// <summary>
    /// A tab control. SelectedTabPage may be set before the page is added (as the designer code
    /// does); it is selected when it arrives. SelectedPageChanged reports each change of page.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pendingPage;
        XtraTabPage currentPage;
        TabHeaderLocation headerLocation;
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        BorderStyles borderStyle;
        readonly Size normalItemSize;

        public XtraTabControl()
        {
            this.TabPages = new XtraTabPageCollection(this);
            this.normalItemSize = this.ItemSize;
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public new XtraTabPageCollection TabPages { get; private set; }

        internal TabPageCollection BaseTabPages
        {
            get { return base.TabPages; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return this.SelectedTab as XtraTabPage ?? this.pendingPage; }
            set
            {
                if (value != null && base.TabPages.Contains(value))
                {
                    this.pendingPage = null;
                    this.SelectedTab = value;
                    this.NoteSelection();
                }
                else
                {
                    this.pendingPage = value;
                }
            }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return this.headerLocation; }
            set
            {
                this.headerLocation = value;
                this.Alignment = value == TabHeaderLocation.Right ? TabAlignment.Right
                    : value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : TabAlignment.Top;
                if (this.Alignment == TabAlignment.Right)
                    this.Multiline = true;
            }
        }

        /// <summary>False hides the page headers (the pages are then switched from code).</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return this.showTabHeader; }
            set
            {
                this.showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    this.Appearance = TabAppearance.FlatButtons;
                    this.ItemSize = new Size(0, 1);
                    this.SizeMode = TabSizeMode.Fixed;
                }
                else
                {
                    this.Appearance = TabAppearance.Normal;
                    this.SizeMode = TabSizeMode.Normal;
                    this.ItemSize = this.normalItemSize;
                }
            }
        }

        /// <summary>
        /// Only stored in this stub; the library's XtraTabControl draws its border by this value.
        /// </summary>
        public BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; }
        }

        internal void OnPageAdded(XtraTabPage page)
        {
            if (page == this.pendingPage)
                this.SelectedTabPage = page;
            else
                this.NoteSelection();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.NoteSelection();
        }

        void NoteSelection()
        {
            XtraTabPage page = this.SelectedTab as XtraTabPage;
            if (page == this.currentPage)
                return;
            XtraTabPage previous = this.currentPage;
            this.currentPage = page;
            if (this.SelectedPageChanged != null)
                this.SelectedPageChanged(this, new TabPageChangedEventArgs(previous, page));
        }

        public void BeginInit()
        {
            this.SuspendLayout();
        }

        public void EndInit()
        {
            this.ResumeLayout();
        }
    }
}

namespace DevExpress.XtraLayout
{
    /// <summary>A blank cell of a layout: it only takes up its place.</summary>
    public class EmptySpaceItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public string CustomizationFormText { get; set; }

        public bool AllowHotTrack { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        public Size TextSize { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
