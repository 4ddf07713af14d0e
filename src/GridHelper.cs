using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The right-click menu of a list window's grid: Add, Edit, Delete and View, each shown when the
/// window turns it on. A picked item is handed to the window's handler with what the handler
/// matches to run the window's own add, edit, delete or view: its caption, or for MainForm4 its
/// number ("1" Add, "2" Edit, "3" Delete), or for ItemListForm the texts its handler compares with.
/// </summary>
internal sealed class GridHelper
{
    /// <summary>A window's menu handler: the item picked and its caption (or number).</summary>
    public delegate void RefreshHandler(object sender, object tag);

    private readonly ContextMenuStrip menu = new ContextMenuStrip();
    private readonly ToolStripMenuItem[] items;
    private RefreshHandler handler;
    private bool shown = true;
    private readonly string[] tags;

    public GridHelper(Form owner)
    {
        if (owner is MainForm4)
        {
            this.tags = new[] { "1", "2", "3", "4" };
        }
        else if (owner is ItemListForm)
        {
            this.tags = new[] { "新增(Ctrl+N)", "修改(Ctrl+M)", "删除(Ctrl+R)", string.Empty };
        }
        int[] captions = { -1292807187, -1292807181, -1292807290, -1292632527 };
        this.items = new ToolStripMenuItem[captions.Length];
        for (int i = 0; i < captions.Length; i++)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(StringResolver.Get(captions[i]));
            item.Click += this.OnItemClick;
            this.items[i] = item;
            this.menu.Items.Add(item);
        }
        if (owner != null)
        {
            owner.Disposed += (sender, e) => this.menu.Dispose();
        }
    }

    /// <summary>Whether the menu shows at all, and whether its items can be picked (or show greyed).</summary>
    public void jjn(bool shown, bool enabled)
    {
        this.shown = shown;
        this.menu.Enabled = enabled;
    }

    public void Configure(bool shown, bool enabled) { this.jjn(shown, enabled); }
    public void OnContextCliked(bool shown, bool enabled) { this.jjn(shown, enabled); }
    public void EnableOptions(bool shown, bool enabled) { this.jjn(shown, enabled); }
    public void SelectConnectMode(bool shown, bool enabled) { this.jjn(shown, enabled); }

    /// <summary>
    /// Which items show: Add, Edit, Delete, View. The fifth command has no item in this menu (no
    /// window turns it on).
    /// </summary>
    public void jjn(bool add, bool edit, bool delete, bool view, bool fifth)
    {
        bool[] shown = { add, edit, delete, view };
        for (int i = 0; i < shown.Length; i++)
        {
            this.items[i].Visible = shown[i];
        }
    }

    public void Configure(bool add, bool edit, bool delete, bool view, bool fifth) { this.jjn(add, edit, delete, view, fifth); }
    public void ConfigureOptions(bool add, bool edit, bool delete, bool view, bool fifth) { this.jjn(add, edit, delete, view, fifth); }
    public void EnableCommands(bool add, bool edit, bool delete, bool view, bool fifth) { this.jjn(add, edit, delete, view, fifth); }
    public void OnContextItemClicked(bool add, bool edit, bool delete, bool view, bool fifth) { this.jjn(add, edit, delete, view, fifth); }
    public void SetConnectMode(bool add, bool edit, bool delete, bool view, bool fifth) { this.jjn(add, edit, delete, view, fifth); }

    /// <summary>The window's handler for a picked item.</summary>
    public void jjn(RefreshHandler handler)
    {
        this.handler = handler;
    }

    public void SetRefreshHandler(RefreshHandler handler) { this.jjn(handler); }
    public void SetMenuHandler(RefreshHandler handler) { this.jjn(handler); }
    public void OnContextItemClickeded(RefreshHandler handler) { this.jjn(handler); }
    public void SetDisplayData(RefreshHandler handler) { this.jjn(handler); }

    /// <summary>
    /// Shows the menu at the screen point of a right click on the grid (<paramref name="location"/>
    /// is the click within the grid), when it is on and has an item to show.
    /// </summary>
    public void jjn(Control grid, Point location, Point screen)
    {
        if (!this.shown)
        {
            return;
        }
        foreach (ToolStripMenuItem item in this.items)
        {
            if (item.Available)
            {
                this.menu.Show(screen);
                return;
            }
        }
    }

    public void ShowMenu(Control grid, Point location, Point screen) { this.jjn(grid, location, screen); }
    public void ShowContextMenu(Control grid, Point location, Point screen) { this.jjn(grid, location, screen); }
    public void OnContextShow(Control grid, Point location, Point screen) { this.jjn(grid, location, screen); }

    private void OnItemClick(object sender, System.EventArgs e)
    {
        if (this.handler != null)
        {
            this.handler(sender, this.tags != null ? this.tags[System.Array.IndexOf(this.items, sender)] : ((ToolStripItem)sender).Text);
        }
    }
}
