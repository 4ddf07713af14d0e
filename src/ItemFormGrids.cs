using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>The item forms' grids: each with its view, where new rows are typed at the bottom, on a page of its own or in a panel.</summary>
internal static class ItemFormGrids
{
    /// <summary>Puts the grid with a new view on a new page of the tabs and hands the view back.</summary>
    public static GridView AddPage(TabControl pages, string name, GridControl grid)
    {
        TabPage page = new TabPage(name);
        GridView view = AddView(page, name, grid);
        pages.TabPages.Add(page);
        return view;
    }

    /// <summary>Puts the grid with a new view into the parent, filling it, and hands the view back.</summary>
    public static GridView AddView(Control parent, string name, GridControl grid)
    {
        GridView view = new GridView();
        grid.Name = name;
        grid.Dock = DockStyle.Fill;
        grid.MainView = view;
        view.GridControl = grid;
        view.OptionsView.ShowGroupPanel = false;
        view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        parent.Controls.Add(grid);
        return view;
    }

    /// <summary>
    /// A table named by the string table's -1292884491 with a column for each key (text up to the 0,
    /// decimal after it), bound to the view's grid when there is one.
    /// </summary>
    public static DataTable NewTable(GridView view, params int[] keys)
    {
        DataTable table = new DataTable(StringResolver.Get(-1292884491));
        Type type = typeof(string);
        foreach (int key in keys)
        {
            if (key == 0)
            {
                type = typeof(decimal);
                continue;
            }
            table.Columns.Add(StringResolver.Get(key), type);
        }
        if (view != null)
        {
            view.GridControl.DataSource = table;
        }
        return table;
    }
}
