/*
 * A DevExpress form whose constructor records a caller-supplied mode, marks the form as not yet
 * loaded and creates a j instance. Its step counter starts at 1 and its RegistryProfile is created
 * when the fields are initialized.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class DetailsForm : XtraForm
{
    private SimpleButton simpleButton1;
    private SimpleButton simpleButton2;
    private RichTextBox richTextBox1;
    private Panel panel1;
    private LabelControl labelControl1;
    private LabelControl labelControl2;
    private LabelControl labelControl3;
    private LabelControl labelControl4;
    private LabelControl labelControl5;
    private LabelControl labelControl6;
    private LabelControl labelControl7;
    private LabelControl labelControl8;
    private LabelControl labelControl9;
    private LabelControl labelControl10;
    private LabelControl labelControl11;
    private LabelControl labelControl12;
    private LabelControl labelControl13;
    private LabelControl labelControl14;
    private Container components;
    private TextEdit textEdit1;
    private TextEdit textEdit2;
    private TextEdit textEdit3;
    private PictureBox pictureBox1;
    private SimpleButton simpleButton3;
    private Panel panel2;
    private LabelControl labelControl15;
    private Panel panel3;
    private LabelControl labelControl16;
    private SimpleButton simpleButton4;
    private PictureBox pictureBox2;
    private LabelControl labelControl17;
    private j _helper;
    private LabelControl labelControl18;
    private bool _isLoaded;
    /// <summary>
    /// Field initializers run before the constructor body, so this profile exists before
    /// InitializeComponent is called.
    /// </summary>
    private RegistryProfile _registry = new RegistryProfile();
    private int _step = 1;
    /// <summary>
    /// _mode starts at -1 only until the constructor overwrites it with its argument.
    /// </summary>
    private int _mode = -1;

    /// <summary>
    /// InitializeComponent runs first, so the designer controls exist before the mode, loaded flag
    /// and helper are set.
    /// </summary>
    public DetailsForm(int mode)
    {
        this.InitializeComponent();
        this._mode = mode;
        this._isLoaded = false;
        this._helper = new j();
    }
}
