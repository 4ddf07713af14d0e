using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

/// <summary>
/// The program's MDI main window. Its menu opens, as children of this window, the forms that
/// nothing else in the code opens, each with the arguments its callers give; File signs out or
/// ends the program, Window lists the open children.
/// </summary>
internal partial class MainWindow : Form
{
    static MainWindow current;

    public MainWindow()
    {
        InitializeComponent();
        current = this;
        // A closed main window is no longer the one the forms open in.
        this.Disposed += delegate { if (current == this) current = null; };
        this.AddItems();
        this.ShowSession();
    }

    /// <summary>The open main window, which the forms use as their MDI parent.</summary>
    public static Form vvc()
    {
        return current;
    }

    /// <summary>
    /// Ends the session for a reason (6: the cashier's shift is closed): every child window
    /// closes, the user is signed out and the login comes back; a login that is cancelled ends
    /// the program.
    /// </summary>
    public void vvd(int reason)
    {
        foreach (Form child in this.MdiChildren)
        {
            child.Close();
        }
        AccessChecker.AccessLevel2 = null;
        this.sessionLabel.Text = "Signed out (" + reason + ")";
        using (LoginDialog login = new LoginDialog())
        {
            if (login.ShowDialog(this) != DialogResult.OK)
            {
                this.Close();
                return;
            }
        }
        this.ShowSession();
    }

    /// <summary>The menu's forms: one line a form, in the menu of its group.</summary>
    void AddItems()
    {
        AddItem(toolsMenu, "MainForm", () => new MainForm());
        AddItem(toolsMenu, "ProgressForm", () => new ProgressForm());
        AddItem(toolsMenu, "ProgressForm2", () => new ProgressForm2(new ProgressModel()));
        AddItem(toolsMenu, "TransferForm", () => new TransferForm());
        AddItem(toolsMenu, "TransferItemForm", () => new TransferItemForm());
        AddItem(toolsMenu, "DetailsForm", () => new DetailsForm(0));
        AddItem(toolsMenu, "ActivationForm", () => new ActivationForm(MacAddress(), AppSettings.Port));
        this.AddDocs1Items();
        this.AddDocs2Items();
        this.AddDocEntryItems();
        this.AddCostingItems();
        this.AddPricingItems();
        this.AddEntryItems();
        this.AddItemFormsItems();
        this.AddJournalItems();
        this.AddRecordsItems();
    }

    /// <summary>Adds to the menu an item that opens the form that <paramref name="create"/> makes.</summary>
    internal ToolStripMenuItem AddItem(ToolStripMenuItem menu, string text, Func<Form> create)
    {
        ToolStripMenuItem item = new ToolStripMenuItem(text);
        item.Name = text;
        item.Click += delegate { this.OpenChild(create); };
        menu.DropDownItems.Add(item);
        return item;
    }

    /// <summary>
    /// Makes a form and shows it as a child of this window; a form that cannot be made or shown
    /// says why in a message and nothing opens.
    /// </summary>
    internal Form OpenChild(Func<Form> create)
    {
        try
        {
            Form form = create();
            form.MdiParent = this;
            form.Show();
            return form;
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.GetType().Name + ": " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }
    }

    /// <summary>The hardware address of this computer's first working network card ("" when it has none).</summary>
    static string MacAddress()
    {
        foreach (NetworkInterface card in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (card.OperationalStatus == OperationalStatus.Up && card.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            {
                return card.GetPhysicalAddress().ToString();
            }
        }
        return string.Empty;
    }

    /// <summary>Shows who is signed in.</summary>
    void ShowSession()
    {
        this.sessionLabel.Text = AccessChecker.AccessLevel2;
    }

    private void signOutItem_Click(object sender, EventArgs e)
    {
        this.vvd(0);
    }

    private void exitItem_Click(object sender, EventArgs e)
    {
        this.Close();
    }
}
