using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Reloads the open master-data list windows after a record was added, changed or removed through
/// one of their dialogs, so every open list shows the stored rows. Each list window has its own
/// public loader; a member here reloads one kind of list, or all of them.
/// </summary>
internal sealed class AppController
{
    /// <summary>The list windows and their loaders.</summary>
    private static readonly string[,] lists =
    {
        { "EntryListForm", "LoadRows" },
        { "ItemListForm", "ReloadGrid" },
        { "MainForm4", "LoadRecords" },
        { "RecordListForm", "LoadData" },
        { "EntryForm", "LoadData" },
    };

    /// <summary>Made on the session's database, which the list windows read through their own data objects.</summary>
    public AppController(object database)
    {
    }

    /// <summary>Runs the loader of every open window of one list kind (an index into the lists).</summary>
    private static void Reload(int list)
    {
        // A copy of the open windows, since a loader may open or close windows.
        foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
        {
            if (form.GetType().Name != lists[list, 0] || form.IsDisposed)
            {
                continue;
            }
            MethodInfo loader = form.GetType().GetMethod(lists[list, 1], BindingFlags.Public | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
            if (loader != null)
            {
                loader.Invoke(form, null);
            }
        }
    }

    public void ReloadBanks() { Reload(0); }
    public void amtu() { Reload(1); }
    public void amtp() { Reload(2); }
    public void jtGetData() { Reload(3); }
    public void amue() { Reload(4); }

    /// <summary>Reloads every open list window.</summary>
    public void Initialize()
    {
        for (int list = 0; list < lists.GetLength(0); list++)
        {
            Reload(list);
        }
    }
}
