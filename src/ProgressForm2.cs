public sealed partial class ProgressForm2 : DevExpress.XtraEditors.XtraForm
{
    private bool isBusy;
    private bool isCancelled;
    private ProgressEventHandler progressHandler;
    private ProgressModel model;
    private string message;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraTab.XtraTabControl tabControl;
    private DevExpress.XtraTab.XtraTabPage progressTabPage;
    private DevExpress.XtraEditors.SimpleButton tabButton;
    private DevExpress.XtraEditors.LabelControl firstLabel;
    private DevExpress.XtraEditors.LabelControl secondLabel;
    private DevExpress.XtraTab.XtraTabPage listTabPage;
    public DevExpress.XtraEditors.ProgressBarControl ProgressBar;
    public DevExpress.XtraEditors.LabelControl StatusLabel;
    public DevExpress.XtraEditors.ListBoxControl ItemList;
    public DevExpress.XtraEditors.SimpleButton ActionButton;
    public DevExpress.XtraEditors.SimpleButton CloseButton;
    public delegate void ProgressEventHandler(object sender, System.EventArgs e);
    public ProgressForm2(ProgressModel @as)
    {
        // InitializeComponent must run first, because it creates ProgressBar and the other
        // controls that the next lines use.
        InitializeComponent();
        model = @as;
        // The bar starts at zero, whatever value the designer set, before any progress is shown.
        this.ProgressBar.EditValue = 0;
    }

    protected override void Dispose(bool @as)
    {
        // When the flag is true, managed resources may be released; components holds
        // designer-created parts and may be null.
        if (@as && components != null)
        {
            components.Dispose();
        }
        // The base Dispose runs whether the flag is true or false, so the form's own resources are
        // always released.
        base.Dispose(@as);
    }
}
