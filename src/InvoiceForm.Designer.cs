using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

/// <summary>
/// What InvoiceForm's two pieces use and neither declares: the constructor, the fields and
/// controls, InitializeComponent with each handler attached to its control, and the summary that
/// the pieces refresh through RefreshSummary.
/// </summary>
public sealed partial class InvoiceForm : XtraForm
{
    // ---- services the pieces call through these names
    private DataAccess mpw;
    private ComboBinder comboLoader;
    private DefaultOptions textFormatter;
    private DetailSource lookupService;
    private PriceCalculator rateCalculator;
    private DataAccess2 itemData = new DataAccess2();

    // ---- the sheet's tables: main, the three typed detail tables, the summary and the record list
    private DataTable mqi;
    private DataTable mqj;
    private DataTable itemTable;
    private DataTable lineTable;
    private DataTable mqm;
    private DataTable mqn = new DataTable();

    /// <summary>The sheet's key that the loaders read by.</summary>
    private string mpy = string.Empty;
    /// <summary>0 marks loaded rows as new (the status the loaders give them), any other value as stored.</summary>
    private int mqp;
    // the highest keys the loaders have met: main, detail and record list
    private int mqg;
    private int mqe;
    private int mqf;
    private bool isNewRowPending;
    private bool refreshPending;

    // ---- controls
    private IContainer components;
    private XtraTabControl pages;
    private XtraTabPage mtd;
    private XtraTabPage mvr;
    private XtraTabPage mst;
    private XtraTabPage mtx;
    private GridControl mte;
    private GridView mtf;
    private GridControl mvt;
    private GridView amountGridView;
    private GridControl mwh;
    private GridView itemGridView;
    private GridControl mwu;
    private GridView lineGridView;
    private GridControl mup;
    private GridView muq;
    private GridColumn muv;
    private GridColumn muw;
    private GridColumn muz;
    private GridColumn mvc;
    private GridColumn mvf;
    private RepositoryItemComboBox mtk;
    private RepositoryItemComboBox itemComboBox;
    private RepositoryItemComboBox lineComboBox;
    private ComboBoxEdit myw;
    private RadioGroup muo;
    private CheckEdit myn;
    private LookUpEdit myt;
    private LookUpEdit mxy;
    private LookUpEdit firstLookUp;
    private LookUpEdit secondLookUp;
    private LookUpEdit thirdLookUp;
    private LabelControl firstValueLabel;
    private LabelControl secondValueLabel;
    private LabelControl thirdValueLabel;
    private TextEdit amountEdit;
    private TextEdit firstAmountEdit;
    private TextEdit secondAmountEdit;
    private TextEdit mvp;
    private TextEdit mul;
    private TextEdit mui;
    private TextEdit muh;
    private TextEdit msz;
    private TextEdit mye;
    private TextEdit myh;
    private LabelControl myb;
    private LabelControl myc;
    private SimpleButton mtb;
    private SimpleButton msy;
    private SimpleButton myl;
    private SimpleButton mxw;
    private SimpleButton mty;
    private SimpleButton mzd;
    private SimpleButton mso;
    private SimpleButton msn;
    private SimpleButton msh;
    private SimpleButton msm;
    private SimpleButton msf;
    private SimpleButton mxv;

    /// <summary>An empty sheet: the main table and the three typed detail tables bound to their grids.</summary>
    public InvoiceForm()
    {
        this.InitializeComponent();
        this.mpw = new DataAccess(AppContext.CurrentUser);
        this.comboLoader = new ComboBinder(AppContext.CurrentUser);
        this.textFormatter = new DefaultOptions();
        this.lookupService = new DetailSource(AppContext.CurrentUser);
        this.rateCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.BuildMainTable();
        this.BuildTypedTables(StringResolver.sen(-1292817345));
        this.BuildTypedTables(StringResolver.sen(-1292657589));
        this.BuildTypedTables(StringResolver.sen(-1292657583));
    }

    /// <summary>
    /// Sums the three typed detail tables into the summary table (mqm), one row per item code and
    /// unit: its total quantity, total amount and the average price they give. Quantities count as
    /// positive, as the line handlers price them. For example 2 at 10 in one table and 3 at 10 in
    /// another make one row of 5, 50 and 10.
    /// </summary>
    private void RefreshSummary()
    {
        this.BuildSummaryTable();
        string itemColumn = StringResolver.sen(-1292658218);
        string unitColumn = StringResolver.sen(-1292763996);
        foreach (DataTable table in new DataTable[] { this.mqj, this.itemTable, this.lineTable })
        {
            foreach (DataRow line in table.Rows)
            {
                if (line.RowState == DataRowState.Deleted || DataHelper.ToText(line[itemColumn]).Length == 0)
                {
                    continue;
                }
                DataRow total = this.SummaryRow(DataHelper.ToText(line[itemColumn]), DataHelper.ToText(line[unitColumn]));
                total[6] = (decimal)total[6] + Math.Abs(DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                total[7] = (decimal)total[7] + DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]);
                total[8] = (decimal)total[6] == 0m ? 0m : Math.Round((decimal)total[7] / (decimal)total[6], AppSettings.DecimalPlaces);
            }
        }
    }

    /// <summary>The summary row of the item code and unit, added with zero totals when there is none yet.</summary>
    private DataRow SummaryRow(string itemCode, string unit)
    {
        foreach (DataRow row in this.mqm.Rows)
        {
            if (row[2].Equals(itemCode) && row[3].Equals(unit))
            {
                return row;
            }
        }
        DataRow added = this.mqm.NewRow();
        added[0] = (this.mqm.Rows.Count + 1).ToString();
        added[2] = itemCode;
        added[3] = unit;
        added[6] = added[7] = added[8] = 0m;
        this.mqm.Rows.Add(added);
        return added;
    }

    private static GridView AddGrid(GridControl grid, Control parent)
    {
        GridView view = new GridView();
        grid.MainView = view;
        grid.Dock = DockStyle.Fill;
        view.GridControl = grid;
        view.OptionsView.ShowGroupPanel = false;
        parent.Controls.Add(grid);
        return view;
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.pages = new XtraTabControl();
        this.mtd = new XtraTabPage();
        this.mvr = new XtraTabPage();
        this.mst = new XtraTabPage();
        this.mtx = new XtraTabPage();
        this.mte = new GridControl();
        this.mvt = new GridControl();
        this.mwh = new GridControl();
        this.mwu = new GridControl();
        this.mup = new GridControl();
        this.muv = new GridColumn();
        this.muw = new GridColumn();
        this.muz = new GridColumn();
        this.mvc = new GridColumn();
        this.mvf = new GridColumn();
        this.mtk = new RepositoryItemComboBox();
        this.itemComboBox = new RepositoryItemComboBox();
        this.lineComboBox = new RepositoryItemComboBox();
        this.myw = new ComboBoxEdit();
        this.muo = new RadioGroup();
        this.myn = new CheckEdit();
        this.myt = new LookUpEdit();
        this.mxy = new LookUpEdit();
        this.firstLookUp = new LookUpEdit();
        this.secondLookUp = new LookUpEdit();
        this.thirdLookUp = new LookUpEdit();
        this.firstValueLabel = new LabelControl();
        this.secondValueLabel = new LabelControl();
        this.thirdValueLabel = new LabelControl();
        this.amountEdit = new TextEdit();
        this.firstAmountEdit = new TextEdit();
        this.secondAmountEdit = new TextEdit();
        this.mvp = new TextEdit();
        this.mul = new TextEdit();
        this.mui = new TextEdit();
        this.muh = new TextEdit();
        this.msz = new TextEdit();
        this.mye = new TextEdit();
        this.myh = new TextEdit();
        this.myb = new LabelControl();
        this.myc = new LabelControl();
        this.mtb = new SimpleButton();
        this.msy = new SimpleButton();
        this.myl = new SimpleButton();
        this.mxw = new SimpleButton();
        this.mty = new SimpleButton();
        this.mzd = new SimpleButton();
        this.mso = new SimpleButton();
        this.msn = new SimpleButton();
        this.msh = new SimpleButton();
        this.msm = new SimpleButton();
        this.msf = new SimpleButton();
        this.mxv = new SimpleButton();
        SimpleButton closeButton = new SimpleButton();
        Panel header = new Panel();
        Panel buttons = new Panel();
        this.SuspendLayout();

        // header: the mode, the list type, the look-ups with their names, the amounts and values
        this.myw.Properties.Items.AddRange(new object[] { StringResolver.sen(-1292812448), StringResolver.sen(-1292827420),
            StringResolver.sen(-1292827428), StringResolver.sen(-1292827412), StringResolver.sen(-1292826828) });
        this.myw.EditValue = StringResolver.sen(-1292812448);
        foreach (int type in new int[] { -1292764961, -1292826700, -1292826836, -1292826852 })
        {
            this.muo.Properties.Items.Add(new RadioGroupItem(StringResolver.sen(type), StringResolver.sen(type)));
        }
        this.muo.EditValue = StringResolver.sen(-1292764961);
        this.myb.Text = "myb";
        this.myc.Text = "myc";
        foreach (TextEdit number in new TextEdit[] { this.amountEdit, this.firstAmountEdit, this.secondAmountEdit })
        {
            number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            number.EditValue = 0m;
        }
        Control[] fields = { this.myw, this.muo, this.myt, this.myl, this.mxy, this.mxw, this.mty, this.firstLookUp, this.firstValueLabel,
            this.secondLookUp, this.secondValueLabel, this.thirdLookUp, this.thirdValueLabel, this.mvp, this.mul, this.mui,
            this.muh, this.msz, this.mye, this.myh, this.firstAmountEdit, this.secondAmountEdit, this.myn, this.myb,
            this.amountEdit, this.myc };
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].Location = new Point(8 + (i % 4) * 200, 8 + (i / 4) * 26);
            fields[i].Size = new Size(190, i == 1 ? 24 : 20);
            fields[i].TabIndex = i;
            header.Controls.Add(fields[i]);
        }
        header.Dock = DockStyle.Top;
        header.Height = 8 + ((fields.Length + 3) / 4) * 26;

        // buttons down the right; the list windows and the report open from myl, mxw and mty beside the header
        SimpleButton[] commands = { this.mtb, this.msy, this.mzd, this.mso, this.msn, this.msh, this.msm, this.msf, this.mxv,
            closeButton };
        for (int i = 0; i < commands.Length; i++)
        {
            commands[i].Location = new Point(6, 6 + i * 30);
            commands[i].Size = new Size(96, 24);
            buttons.Controls.Add(commands[i]);
        }
        string[] names = { "mtb", "msy", "mzd", "mso", "msn", "msh", "msm", "msf", "mxv" };
        for (int i = 0; i < names.Length; i++)
        {
            commands[i].Name = commands[i].Text = names[i];
        }
        closeButton.Text = "Close";
        this.myl.Text = this.mxw.Text = "...";
        this.mty.Text = "Report";
        this.myn.Text = "myn";
        buttons.Dock = DockStyle.Right;
        buttons.Width = 108;

        // pages: main grid, amounts, items and lines; the record list below them
        this.mtd.Text = StringResolver.sen(-1292874886);
        this.mvr.Text = StringResolver.sen(-1292817345);
        this.mst.Text = StringResolver.sen(-1292657589);
        this.mtx.Text = StringResolver.sen(-1292657583);
        this.pages.TabPages.AddRange(new XtraTabPage[] { this.mtd, this.mvr, this.mst, this.mtx });
        this.pages.Dock = DockStyle.Fill;
        this.mtf = AddGrid(this.mte, this.mtd);
        this.amountGridView = AddGrid(this.mvt, this.mvr);
        this.itemGridView = AddGrid(this.mwh, this.mst);
        this.lineGridView = AddGrid(this.mwu, this.mtx);
        Panel list = new Panel();
        list.Dock = DockStyle.Bottom;
        list.Height = 140;
        this.muq = AddGrid(this.mup, list);
        GridColumn[] listColumns = { this.muv, this.muw, this.muz, this.mvc, this.mvf };
        int[] listFields = { -1292656452, -1292656574, -1292656568, -1292656596, -1292656590 };
        for (int i = 0; i < listColumns.Length; i++)
        {
            listColumns[i].FieldName = listColumns[i].Caption = StringResolver.sen(listFields[i]);
            listColumns[i].VisibleIndex = i;
        }
        this.muq.Columns.AddRange(listColumns);
        this.mte.RepositoryItems.Add(this.mtk);
        this.mwh.RepositoryItems.Add(this.itemComboBox);
        this.mwu.RepositoryItems.Add(this.lineComboBox);
        foreach (GridView view in new GridView[] { this.mtf, this.amountGridView, this.itemGridView, this.lineGridView })
        {
            view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            view.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.SetInvalidRowExceptionMode);
            view.PopupMenuShowing += new PopupMenuShowingEventHandler(this.DisablePopupMenu);
        }
        foreach (GridControl grid in new GridControl[] { this.mte, this.mvt, this.mwh, this.mwu })
        {
            grid.Enter += new EventHandler(this.DisableKeyPreview);
            grid.Leave += new EventHandler(this.EnableKeyPreview);
        }

        // the main grid marks its rows; the item and line grids look codes up, price and total them
        this.mtf.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
        this.amountGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.NormalizeNegativeAmountCells);
        this.itemGridView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.ValidateItemEditor);
        this.itemGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.HandleItemCellChanged);
        this.itemGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.RecalculateItemAmount);
        this.itemGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnItemSelectionChanged);
        this.itemGridView.InitNewRow += new InitNewRowEventHandler(this.HandleInitNewRow);
        this.itemGridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRowObjectChanged);
        this.itemGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.NormalizeNegativeItemCells);
        this.lineGridView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.ValidateLineEditor);
        this.lineGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.HandleLineCellChanged);
        this.lineGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.HandleLineAmountChanged);
        this.lineGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnLineSelectionChanged);
        this.lineGridView.InitNewRow += new InitNewRowEventHandler(this.HandleInitNewRow);
        this.lineGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.ValidateLineRequiredFields);
        this.lineGridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRowObjectChanged);
        this.lineGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.NormalizeNegativeLineCells);

        // header values refresh the summary
        this.amountEdit.EditValueChanged += new EventHandler(this.OnFirstAmountEditChanged);
        this.firstAmountEdit.Validated += new EventHandler(this.OnFirstAmountEditValidated);
        this.secondAmountEdit.EditValueChanged += new EventHandler(this.OnSecondAmountEditChanged);
        this.firstLookUp.EditValueChanged += new EventHandler(this.OnFirstLookUpChanged);
        this.secondLookUp.EditValueChanged += new EventHandler(this.OnSecondLookUpChanged);
        this.thirdLookUp.EditValueChanged += new EventHandler(this.OnThirdLookUpChanged);
        this.myn.CheckedChanged += new EventHandler(this.OnSummaryRefresh);
        foreach (TextEdit edit in new TextEdit[] { this.mvp, this.mul, this.mui, this.muh, this.msz, this.mye, this.myh })
        {
            edit.EditValueChanged += new EventHandler(this.OnHeaderValueChanged);
        }
        this.myl.Click += new EventHandler(this.OnOpenFirstDialog);
        this.mxw.Click += new EventHandler(this.OnOpenSecondDialog);
        this.mty.Click += new EventHandler(this.OnOpenThirdDialog);
        closeButton.Click += new EventHandler(this.OnCloseClick);

        this.ClientSize = new Size(1000, 640);
        this.Controls.Add(this.pages);
        this.Controls.Add(list);
        this.Controls.Add(buttons);
        this.Controls.Add(header);
        this.KeyPreview = true;
        this.Name = "InvoiceForm";
        this.Text = StringResolver.sen(-1292874886);
        this.Load += new EventHandler(this.OnFormLoad);
        this.ResumeLayout(false);
    }
}
