using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>The item forms' grid pages: a grid with its view, on a page of its own where new rows are typed at the bottom.</summary>
internal static class ItemFormGrids
{
    /// <summary>Puts the grid with a new view on a new page of the tabs and hands the view back.</summary>
    public static GridView AddPage(TabControl pages, string name, GridControl grid)
    {
        TabPage page = new TabPage(name);
        GridView view = new GridView();
        grid.Name = name;
        grid.Dock = DockStyle.Fill;
        grid.MainView = view;
        view.GridControl = grid;
        view.OptionsView.ShowGroupPanel = false;
        view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        page.Controls.Add(grid);
        pages.TabPages.Add(page);
        return view;
    }
}
