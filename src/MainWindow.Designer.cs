using System.Windows.Forms;

partial class MainWindow
{
    MenuStrip mainMenu;

    void InitializeComponent()
    {
        mainMenu = new MenuStrip();
        SuspendLayout();
        mainMenu.Name = "mainMenu";
        Controls.Add(mainMenu);
        MainMenuStrip = mainMenu;
        IsMdiContainer = true;
        Name = "MainWindow";
        Text = "App";
        ClientSize = new System.Drawing.Size(1024, 700);
        WindowState = FormWindowState.Maximized;
        ResumeLayout(false);
        PerformLayout();
    }
}
