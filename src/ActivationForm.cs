/*
 * A DevExpress form built from a MAC string and a port, which reports its outcome through
 * GetResultCode and GetResultText. These return -1 and an empty string until _iPilih and
 * _NamaMember are assigned after construction, and SetClosing lets the caller raise the closing
 * flag.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using System.ComponentModel;
using System.Threading;

public sealed partial class ActivationForm : XtraForm
{
    private int _iMode;
    private bool _hasClosed;
    private Connection _connection;
    private DataAccess _dataAccess;
    private bool _isClosing;
    private Thread _thdSave;
    private int _inthdSave;
    private bool _isSaved;
    private WorkCallback _workCallback;
    private IContainer components;
    private LabelControl labelControl1;
    private SpinEdit intHour;
    private LabelControl labelControl6;
    private TextEdit txtbayar;
    private TextEdit txtkembali;
    private SimpleButton simpleButton1;
    private SimpleButton simpleButton2;
    private MarqueeProgressBarControl marqueeProgressBarControl1;
    private string _Mac_Address = string.Empty;
    private int _IpAddress = 0x1514;
    private string _NoIden = string.Empty;
    private int _iPilih = -1;
    private string _NamaMember = string.Empty;

    /// <summary>
    /// The port argument is stored in _IpAddress, replacing that field's initial value, and the
    /// mode starts at 0.
    /// </summary>
    public ActivationForm(string MAC, int port)
    {
        this.InitializeComponent();
        this._iMode = 0;
        this._Mac_Address = MAC;
        this._IpAddress = port;
        this._hasClosed = false;
        // The WorkCallback delegate wraps OnWorkCompleted and is built once per form.
        this._workCallback = new WorkCallback(this.OnWorkCompleted);
        // txtbayar gets a RegEx mask type with n0 as its edit mask and accepts at most 20
        // characters.
        this.txtbayar.Properties.Mask.MaskType = MaskType.RegEx;
        this.txtbayar.Properties.Mask.EditMask = "n0";
        this.txtbayar.Properties.MaxLength = 20;
    }

    /// <summary>
    /// Returns -1 unless _iPilih has been assigned after construction.
    /// </summary>
    public int GetResultCode()
    {
        return this._iPilih;
    }

    public string GetResultText()
    {
        return this._NamaMember;
    }

    public void SetClosing(bool closing)
    {
        this._isClosing = closing;
    }

    private delegate void WorkCallback();
}
