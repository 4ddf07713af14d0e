// Stand-in for DevExpress.XtraBars: a pop-up menu of button items (on a ContextMenuStrip), the
// bar manager that owns the items and reports which menu entry the pointer is on, and the item
// click event.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>An item that can be placed in menus; each placement is a link.</summary>
    public class BarItem : Component
    {
        string caption;
        string hint;
        Image glyph;

        public event ItemClickEventHandler ItemClick;

        internal event EventHandler Changed;

        public int Id { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.OnChanged(); }
        }

        public string Hint
        {
            get { return this.hint; }
            set { this.hint = value; this.OnChanged(); }
        }

        public Image Glyph
        {
            get { return this.glyph; }
            set { this.glyph = value; this.OnChanged(); }
        }

        void OnChanged()
        {
            if (this.Changed != null)
                this.Changed(this, EventArgs.Empty);
        }

        internal void RaiseItemClick(BarItemLink link)
        {
            if (this.ItemClick != null)
                this.ItemClick(this, new ItemClickEventArgs(this, link));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>One placement of an item in a menu, shown as a menu entry.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, PopupMenu menu)
        {
            this.Item = item;
            this.Menu = menu;
            this.MenuItem = new ToolStripMenuItem();
            this.Update();
            item.Changed += delegate { this.Update(); };
            this.MenuItem.Click += delegate { item.RaiseItemClick(this); };
            this.MenuItem.MouseEnter += delegate { menu.OnLinkHighlighted(this); };
            this.MenuItem.MouseLeave += delegate { menu.OnLinkHighlighted(null); };
        }

        public BarItem Item { get; private set; }

        /// <summary>The bar the link sits on; links in a pop-up menu sit on none.</summary>
        public object Bar
        {
            get { return null; }
        }

        internal PopupMenu Menu { get; private set; }

        internal ToolStripMenuItem MenuItem { get; private set; }

        void Update()
        {
            this.MenuItem.Text = this.Item.Caption;
            this.MenuItem.ToolTipText = this.Item.Hint;
            this.MenuItem.Image = this.Item.Glyph;
        }
    }

    /// <summary>The links of a menu, in order.</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        readonly PopupMenu menu;

        internal BarItemLinkCollection(PopupMenu menu)
        {
            this.menu = menu;
        }

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item, this.menu);
            this.Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            this.menu.Strip.Items.Insert(index, item.MenuItem);
        }

        protected override void RemoveItem(int index)
        {
            this.menu.Strip.Items.Remove(this[index].MenuItem);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            this.menu.Strip.Items.Clear();
            base.ClearItems();
        }
    }

    /// <summary>The items a bar manager owns.</summary>
    public class BarItems : Collection<BarItem>
    {
    }

    /// <summary>Owns the items of a form's menus and reports the menu entry under the pointer.</summary>
    public class BarManager : Component
    {
        public BarManager()
        {
            this.Items = new BarItems();
        }

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public BarItems Items { get; private set; }

        /// <summary>
        /// Only stored in this stub: nothing here attaches the manager to the form. The DevExpress
        /// manager places its bars and dock controls on the form given here.
        /// </summary>
        public Control Form { get; set; }

        internal void RaiseHighlightedLinkChanged(BarItemLink previous, BarItemLink link)
        {
            if (this.HighlightedLinkChanged != null)
                this.HighlightedLinkChanged(this, new HighlightedLinkChangedEventArgs(previous, link));
        }
    }

    /// <summary>A menu shown on demand at a screen point.</summary>
    public class PopupMenu : Component
    {
        BarItemLink highlighted;

        public PopupMenu()
        {
            this.Strip = new ContextMenuStrip();
            this.ItemLinks = new BarItemLinkCollection(this);
        }

        public BarManager Manager { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public bool Opened
        {
            get { return this.Strip.Visible; }
        }

        internal ContextMenuStrip Strip { get; private set; }

        public void ShowPopup(Point screenPoint)
        {
            this.Strip.Show(screenPoint);
        }

        public void HidePopup()
        {
            this.Strip.Close();
        }

        internal void OnLinkHighlighted(BarItemLink link)
        {
            BarItemLink previous = this.highlighted;
            this.highlighted = link;
            if (this.Manager != null && previous != link)
                this.Manager.RaiseHighlightedLinkChanged(previous, link);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Strip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            this.Item = item;
            this.Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink prevLink, BarItemLink link)
        {
            this.PrevLink = prevLink;
            this.Link = link;
        }

        public BarItemLink PrevLink { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);
}
