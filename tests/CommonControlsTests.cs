using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Xunit;

/// <summary>
/// What every form rests on: a line typed into an empty grid, a refused cell edit, a lone sign in a
/// numeric editor, the spin editor's double click, the grids' right-click menu and the one handler
/// of the program's errors; each through a form of the first commit as the program opens it.
/// Modal windows are answered by <see cref="Modals"/>.
/// </summary>
public class CommonControlsTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;

    public CommonControlsTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        DataLayerTests.Remove("item", "code", "cci" + Run);
        DataLayerTests.Remove("warehouse", "code", "cca" + Run);
        DataLayerTests.Remove("warehouse", "code", "ccb" + Run);
    }

    private static void Sql(string text, params object[] values)
    {
        AppContext.Connection.Use(db =>
        {
            using (var command = new Npgsql.NpgsqlCommand(text, db))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                return command.ExecuteNonQuery();
            }
        });
    }

    /// <summary>A stock movement between two open warehouses of the test's own, with an item of its own.</summary>
    private static ItemEditForm NewMovement()
    {
        Sql("INSERT INTO item (code, name, unit, item_type) VALUES (@p0, 'Nut', 'pc', 'goods') ON CONFLICT DO NOTHING;"
            + "INSERT INTO warehouse (code, is_open) VALUES (@p1, true), (@p2, true) ON CONFLICT DO NOTHING", "cci" + Run, "cca" + Run, "ccb" + Run);
        ItemEditForm movement = new ItemEditForm(string.Empty, AccountTypes.accj);
        Modals.Run(() => movement.Show());
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(movement, "categoryEdit").EditValue = "cca" + Run;
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(movement, "categoryComboBox").EditValue = "ccb" + Run;
        return movement;
    }

    /// <summary>Types the text into the code column of the grid's new item row and leaves the cell, as the user does.</summary>
    private static void Type(DataGridView grid, string text)
    {
        grid.Focus();
        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        Application.DoEvents();
    }

    [Fact]
    public void TheOneLineTypedIntoAnEmptyDocumentIsSaved()
    {
        ItemEditForm movement = NewMovement();
        Modals.Run(() => Type(ItemsTests.Field<GridControl>(movement, "gridControl"), "cci" + Run));
        // The line reaches the save: the document's own (hidden) SQL is then refused by the server.
        Assert.Equal(new[] { StringResolver.Get(-1292203743) }, Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(movement, "saveButton").PerformClick()));
        Assert.Single(ItemsTests.Field<DataTable>(movement, "countTable").Rows);
        Modals.Run(() => movement.Close(), DialogResult.No);
    }

    [Fact]
    public void ARefusedItemCodeKeepsTheNewRowBeingEditedWithNoLineSaved()
    {
        ItemEditForm movement = NewMovement();
        GridControl grid = ItemsTests.Field<GridControl>(movement, "gridControl");
        Modals.Run(() => Type(grid, "none" + Run));
        Assert.Empty(ItemsTests.Field<DataTable>(movement, "countTable").Rows);
        Assert.Equal(1, grid.Rows.Count);
        Assert.True(grid.IsCurrentCellInEditMode);
        Modals.Run(() => movement.Close(), DialogResult.No);
    }

    [Fact]
    public void ALoneMinusInTheQuantityLeavesItsLastValue()
    {
        ItemEditForm2 card = new ItemEditForm2();
        Modals.Run(() => card.Show());
        DevExpress.XtraEditors.TextEdit quantity = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(card, "quantityEdit");
        quantity.EditValue = 4m;
        quantity.Text = "-";
        Handler(card, "OnQuantityEditChanged");
        Assert.Equal(4m, quantity.EditValue);
        Modals.Run(() => card.Close(), DialogResult.No);
    }

    [Fact]
    public void DoubleClickingTheCashReceivedAsksForTheCustomerFirst()
    {
        DocumentTotalsForm voucher = new DocumentTotalsForm(string.Empty, AccountTypes.accv);
        Modals.Run(() => voucher.Show());
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(voucher, "customerLookup").EditValue = string.Empty;
        Control box = ItemsTests.Field<DevExpress.XtraEditors.SpinEdit>(voucher, "cashReceivedEdit").Controls.OfType<TextBox>().Single();
        Assert.Equal(new[] { StringResolver.Resolve(-1292184596) }, Modals.Run(() => Handler(box, "OnDoubleClick", EventArgs.Empty)));
        Modals.Run(() => voucher.Close(), DialogResult.No);
    }

    [Fact]
    public void MainForm4sRightClickMenuOpensAndItsFirstItemOpensTheRecordEditor()
    {
        MainForm4 list = new MainForm4();
        Modals.Run(() => list.Show());
        ContextMenuStrip menu = RightClick(list, "grid", "mg_loadwait");
        Assert.True(menu.Visible);
        Assert.Equal(new[] { new EditRecordForm().Text }, Modals.Run(() => menu.Items[0].PerformClick()));
        list.Close();
    }

    [Fact]
    public void TheItemListsRightClickAddOpensTheEntryCard()
    {
        AccessChecker.AccessLevel2 = "admin";
        ItemListForm list = new ItemListForm();
        Modals.Run(() => list.Show());
        ContextMenuStrip menu = RightClick(list, "gridControl1", "gridHelper");
        Assert.Equal(new[] { "Nhân viên" }, Modals.Run(() => menu.Items[0].PerformClick()));
        list.Close();
    }

    [Fact]
    public void TheDocumentListsRightClickEditAsksForARow()
    {
        DocumentListForm list = new DocumentListForm(ViewModes.ahdz);
        Modals.Run(() => list.Show());
        ContextMenuStrip menu = RightClick(list, "gridDocuments", "gridHelper");
        Assert.True(menu.Visible);
        Assert.Equal(new[] { "-1292807696" }, Modals.Run(() => menu.Items[1].PerformClick()));
        list.Close();
    }

    [Fact]
    public void AnErrorInAHandlerIsShownAndTheProgramGoesOn()
    {
        // The program's start hands its errors to its handler (the login is cancelled here).
        Modals.Run(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }));
        Form form = new Form();
        Button button = new Button();
        button.Click += (sender, e) => { throw new InvalidOperationException("The handler failed"); };
        form.Controls.Add(button);
        try
        {
            Modals.Run(() => form.Show());
            List<string> shown = Modals.Run(() => Click(button));
            Assert.Equal(new[] { "The handler failed" }, shown);
            Assert.True(form.Visible);
        }
        finally
        {
            Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                typeof(Program).GetMethod("ShowError", BindingFlags.NonPublic | BindingFlags.Static));
            form.Dispose();
        }
    }

    /// <summary>A click of the mouse on the button, handed to it through the window system's message queue.</summary>
    private static void Click(Control button)
    {
        Type message = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
            BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), message, typeof(IntPtr), typeof(IntPtr) }, null);
        post.Invoke(null, new object[] { button.Handle, Enum.ToObject(message, 0x0201), (IntPtr)1, (IntPtr)0x50005 });
        post.Invoke(null, new object[] { button.Handle, Enum.ToObject(message, 0x0202), IntPtr.Zero, (IntPtr)0x50005 });
        Application.DoEvents();
    }

    /// <summary>A right click on the form's grid; hands back the menu of its GridHelper.</summary>
    private static ContextMenuStrip RightClick(Form form, string grid, string helper)
    {
        Handler(ItemsTests.Field<GridControl>(form, grid), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 20, 40, 0));
        return ItemsTests.Field<ContextMenuStrip>(ItemsTests.Field<GridHelper>(form, helper), "menu");
    }

    /// <summary>Runs a handler of the target's own by its name, with the given event arguments (none: an empty EventArgs after a null sender).</summary>
    private static void Handler(object target, string name, params object[] arguments)
    {
        MethodInfo method = null;
        for (Type type = target.GetType(); method == null; type = type.BaseType)
        {
            method = type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }
        method.Invoke(target, arguments.Length > 0 ? arguments : new object[] { null, EventArgs.Empty });
    }
}
