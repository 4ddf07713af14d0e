using System.Windows.Forms;

partial class MainWindow
{
    MenuStrip mainMenu;
    ToolStripMenuItem fileMenu;
    ToolStripMenuItem signOutItem;
    ToolStripMenuItem exitItem;
    ToolStripMenuItem documentsMenu;
    ToolStripMenuItem entriesMenu;
    ToolStripMenuItem itemsMenu;
    ToolStripMenuItem journalsMenu;
    ToolStripMenuItem recordsMenu;
    ToolStripMenuItem costingMenu;
    ToolStripMenuItem toolsMenu;
    ToolStripMenuItem windowMenu;
    StatusStrip statusBar;
    ToolStripStatusLabel sessionLabel;

    void InitializeComponent()
    {
        mainMenu = new MenuStrip();
        fileMenu = new ToolStripMenuItem();
        signOutItem = new ToolStripMenuItem();
        exitItem = new ToolStripMenuItem();
        documentsMenu = new ToolStripMenuItem();
        entriesMenu = new ToolStripMenuItem();
        itemsMenu = new ToolStripMenuItem();
        journalsMenu = new ToolStripMenuItem();
        recordsMenu = new ToolStripMenuItem();
        costingMenu = new ToolStripMenuItem();
        toolsMenu = new ToolStripMenuItem();
        windowMenu = new ToolStripMenuItem();
        statusBar = new StatusStrip();
        sessionLabel = new ToolStripStatusLabel();
        mainMenu.SuspendLayout();
        statusBar.SuspendLayout();
        SuspendLayout();
        // 
        // mainMenu
        // 
        mainMenu.Items.AddRange(new ToolStripItem[] {
            fileMenu, documentsMenu, entriesMenu, itemsMenu, journalsMenu, recordsMenu, costingMenu, toolsMenu, windowMenu});
        mainMenu.MdiWindowListItem = windowMenu;
        mainMenu.Name = "mainMenu";
        // 
        // fileMenu
        // 
        fileMenu.DropDownItems.AddRange(new ToolStripItem[] { signOutItem, exitItem });
        fileMenu.Name = "fileMenu";
        fileMenu.Text = "&File";
        signOutItem.Name = "signOutItem";
        signOutItem.Text = "&Sign out";
        signOutItem.Click += new System.EventHandler(this.signOutItem_Click);
        exitItem.Name = "exitItem";
        exitItem.Text = "E&xit";
        exitItem.Click += new System.EventHandler(this.exitItem_Click);
        // 
        // the menus of the form groups
        // 
        documentsMenu.Name = "documentsMenu";
        documentsMenu.Text = "&Documents";
        entriesMenu.Name = "entriesMenu";
        entriesMenu.Text = "&Entries";
        itemsMenu.Name = "itemsMenu";
        itemsMenu.Text = "&Items";
        journalsMenu.Name = "journalsMenu";
        journalsMenu.Text = "&Journals";
        recordsMenu.Name = "recordsMenu";
        recordsMenu.Text = "&Records";
        costingMenu.Name = "costingMenu";
        costingMenu.Text = "&Costing";
        toolsMenu.Name = "toolsMenu";
        toolsMenu.Text = "&Tools";
        windowMenu.Name = "windowMenu";
        windowMenu.Text = "&Window";
        // 
        // statusBar
        // 
        statusBar.Items.Add(sessionLabel);
        statusBar.Name = "statusBar";
        sessionLabel.Name = "sessionLabel";
        // 
        // MainWindow
        // 
        Controls.Add(statusBar);
        Controls.Add(mainMenu);
        MainMenuStrip = mainMenu;
        IsMdiContainer = true;
        Name = "MainWindow";
        Text = "App";
        ClientSize = new System.Drawing.Size(1024, 700);
        WindowState = FormWindowState.Maximized;
        mainMenu.ResumeLayout(false);
        mainMenu.PerformLayout();
        statusBar.ResumeLayout(false);
        statusBar.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
