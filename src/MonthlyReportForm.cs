/*
 * Builds a year's monthly report and shows or exports it. On load the year spinner is set to the
 * current year and the date fields are seeded. Preview and Excel each rebuild the shared
 * _reportData: GetSalesData runs sp_da_sales_by_month once per month, filling a per-salesman table
 * and a per-month summary table, and then FillDataSet appends a header table. The dataset goes to
 * ReportFileWriter with a layout chosen by the USD check box; GetSalesData must run first because
 * it clears every table in _reportData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed class MonthlyReportForm : XtraForm
{
    #region "Constructors"
    /// <summary>
    /// InitializeComponent comes first so spn, chkusd and the buttons exist before anything else
    /// touches them. Report files are looked up in a Reports folder beside the executable.
    /// </summary>
    public MonthlyReportForm()
    {
        InitializeComponent();
        _objDataHandling = new DataAccess(AppContext.svo);
        _comboBinder = new ComboBinder(AppContext.svo);
        _xlsCreate = new DefaultOptions();
        _accessChecker = new AccessChecker();
        _rptFileLocation = Application.StartupPath + "\\Reports";
    }
    #endregion

    #region "Fields"
    DataAccess _objDataHandling;     //Initalise class for Data Handling
    ComboBinder _comboBinder;
    /// <summary>
    /// _monthStart and _monthEnd bound the month being read. _toDate is the last millisecond before
    /// that month, and _fromDate is the start value DateHelper.aihz gives for it, so
    /// fromdate/todate cover the span before the month.
    /// </summary>
    DateTime _fromDate, _toDate, _monthStart, _monthEnd, _yearStart, _yearEnd;
    DataSet _reportData = new DataSet("Report");
    DataTable _salesTable;
    DataTable _daySalesTable;
    string _rptFileLocation = string.Empty;
    string _rptFileName = string.Empty;
    string _rptDefformat = string.Empty;
    DefaultOptions _xlsCreate;
    AccessChecker _accessChecker;
    #endregion

    #region "Local Method"
    /// <summary>
    /// Replaces both tables with new, empty ones so rows from a previous run are not carried over.
    /// Only dos is typed decimal; the other columns hold strings.
    /// </summary>
    void InitializeDataSet()
    {
        _salesTable = null; //Clear previous Filter
        _salesTable = new DataTable("sales");
        _salesTable.Columns.Add("salesman_initial");
        _salesTable.Columns.Add("salesman_name");
        _salesTable.Columns.Add("dos", typeof(decimal));
        _salesTable.Columns.Add("monnam");

        _daySalesTable = null; //Clear previous Filter
        _daySalesTable = new DataTable("daysaleInfo");
        _daySalesTable.Columns.Add("mon");
        _daySalesTable.Columns.Add("daysales");
    }

    /// <summary>
    /// Setting spn.Value raises EditValueChanged, which reaches SelectDate through yearChanged
    /// whenever the year differs from the designer's 2000. Month end is the first of the next month
    /// minus a day, so 1 April gives 30 April. Preview is disabled when AppSettings.ajmg is false
    /// or the user is read-only.
    /// </summary>
    void InitializeVariables()
    {
        _monthStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        _monthEnd = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        _monthEnd = _monthEnd.AddMonths(1).AddDays(-1);
        spn.Value = DateTime.Today.Year;


        _fromDate = new DateTime(AppSettings.ajmb, AppSettings.ajmc, 1);
        _rptFileName = "CashFlowStatement";
        _rptDefformat = "CashFlowStatementUSD";
        if (!AppSettings.ajmg) { cmdPreview.Enabled = false; }
        if (AppState.UserKind == AppState.abu.ReadOnlyUser) { cmdPreview.Enabled = false; }
        InitializeDataSet();
    }

    /// <summary>
    /// GetSalesData recomputes these fields for every month, so the values set here last only until
    /// the next report run. For month 1, _toDate falls in the year before the spinner's year.
    /// </summary>
    void SelectDate(int selectedmonth)
    {
        //findout cweek month & year
        int seleM = selectedmonth;
        this._monthStart = new DateTime((Convert.ToInt32(this.spn.EditValue)), seleM, 1);
        this._monthEnd = this._monthStart.AddMonths(1).AddDays(Convert.ToDouble(-1));
        this._toDate = this._monthStart.AddMilliseconds(-1);

        DateHelper.aihz(this._monthStart, out _yearStart, out _yearEnd);
        _fromDate = _yearStart;
    }
    #endregion

    #region "Local Function"
    bool IsCreditBilling()
    {
        return false;
    }

    string TextReport()
    {
        string repoName = "CashFlowStatement";
        return repoName;
    }

    string TextXlsReport()
    {
        string repoName = "CashFlowStatement";
        return repoName;
    }

    /// <summary>
    /// Runs the procedure for months 1 to 12 of the spinner's year, computing the dates as in
    /// SelectDate. If Fill returns more than zero, the method returns at once and the tables built
    /// so far are not added to _reportData.
    /// </summary>
    void GetSalesData()
    {
        _reportData.Tables.Clear();

        InitializeDataSet();
        int countRows;
        for (countRows = 1; countRows <= 12; countRows++)
        {
            int i = 1;
            i = countRows;

            this._monthStart =
                new DateTime((Convert.ToInt32(this.spn.EditValue)), i
                    , 1);
            this._monthEnd = this._monthStart.AddMonths(1).AddDays(Convert.ToDouble(-1));

            this._toDate = this._monthStart.AddMilliseconds(-1);

            DateHelper.aihz(this._monthStart, out _yearStart, out _yearEnd);
            _fromDate = _yearStart;

            this._objDataHandling.SetQuery("sp_da_sales_by_month");
            this._objDataHandling.AddParameter("fromdate", this._fromDate);
            this._objDataHandling.AddParameter("todate", this._toDate);
            this._objDataHandling.AddParameter("fromdateslp", this._monthStart);
            this._objDataHandling.AddParameter("todateslp", this._monthEnd);
            DataTable dataTable = null;
            if (this._objDataHandling.Fill("dt_Report", ref dataTable, true) > 0)
                return;

            decimal d1 = new decimal();
            decimal d2 = new decimal();
            decimal d3 = new decimal();
            string text = string.Empty;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string str = DataHelper.ToText(dataRow["is_creditarea"]);
                d1 = DataHelper.ToDecimal(dataRow["total_serial_qty"]);
                d2 = DataHelper.ToDecimal(dataRow["total_return_serial_qty"]);
                DataHelper.ToText(dataRow["salesman_initial"]);
                // Reset per row: a salesman outside the credit area has no amount, rather than the
                // previous salesman's.
                d3 = 0m;
                // The match is case-sensitive, so only a lowercase y counts. Such a row gets
                // total_serial_qty minus total_return_serial_qty, for example 120 - 20 = 100.
                if (str.Equals("y"))
                {
                    d3 = d1 - d2;
                }

                var row = this._salesTable.NewRow();
                row["monnam"] = DataHelper.ajtm(i);
                row["salesman_initial"] = DataHelper.ToText(dataRow["salesman_initial"]);
                row["salesman_name"] = DataHelper.ToText(dataRow["salesman_name"]);
                row["dos"] = d3;

                this._salesTable.Rows.Add(row);

                var str1 = DataHelper.ToText(dataRow["salesman_name"]);

                // text is declared inside the month loop, so each month starts empty. An amount of
                // 1234.5 adds "name-1,234.50K; " under a culture with comma grouping.
                text = text + str1 + "-" + (string.Format("{0:#,##0.00}", d3)) + "K; ";
            }

            // One summary row is added per month even when the query returned no rows; daysales is
            // then empty.
            DataRow row1 = this._daySalesTable.NewRow();
            row1["mon"] = DataHelper.ajtm(i);
            row1["daysales"] = text;
            this._daySalesTable.Rows.Add(row1);
        }

        _reportData.Tables.Add(this._salesTable);
        _reportData.Tables.Add(this._daySalesTable);

        // The tables now belong to _reportData. Clearing the fields makes the next run build new
        // ones through InitializeDataSet.
        _salesTable = null; _daySalesTable = null;

    }

    /// <summary>
    /// USD or an empty option divides by the rate, MMK multiplies, and any other option yields 0.
    /// For example, 1000 at a rate of 2.5 gives 400 or 2500, rounded to AppSettings.DecimalPlaces.
    /// A zero rate with USD throws DivideByZeroException.
    /// </summary>
    decimal ConvertAmount(string RptOption, decimal SysExch, decimal FCAmt)
    {
        decimal ds;
        ds = 0;

        if (RptOption.Equals("USD") || RptOption.Equals(string.Empty))
        {
            ds = Math.Round(FCAmt / SysExch, AppSettings.DecimalPlaces);
        }
        else if (RptOption.Equals("MMK"))
        {
            ds = Math.Round(FCAmt * SysExch, AppSettings.DecimalPlaces);
        }

        return ds;
    }

    /// <summary>
    /// Header values go in as name/value rows. comp_name and hdr1 to hdr3 come from branch settings
    /// or from GetText lookups, hdr4 appears only in the lookup case, and hdr9 carries the year
    /// text from spn.Text. This must follow GetSalesData, whose Tables.Clear would otherwise drop
    /// this table.
    /// </summary>
    void FillDataSet()
    {
        string filter = "org_fin = " + this.spn.Text;

        DataTable dt = null;
        //System document header Data
        DataTableBuilder headerBuilder = new DataTableBuilder();
        if (AppSettings.NotTaxBranchName)
        {
            headerBuilder.AddRow("comp_name", AppSettings.BranchName);
        }
        else
        {
            headerBuilder.AddRow("comp_name", DateHelper.GetText("ZALTEREL_name"));
        }
        if (AppSettings.NotTaxBranch)
        {
            headerBuilder.AddRow("hdr1", AppSettings.BranchAddress1);
            headerBuilder.AddRow("hdr2", AppSettings.BranchTel);
            headerBuilder.AddRow("hdr3", AppSettings.BranchTax);
        }
        else
        {
            headerBuilder.AddRow("hdr1", DateHelper.GetText("ZALTEREL_address"));
            headerBuilder.AddRow("hdr4", DateHelper.GetText("ZALTEREL_hdr4"));
            headerBuilder.AddRow("hdr2", DateHelper.GetText("ZALTEREL_phone"));
            headerBuilder.AddRow("hdr3", DateHelper.GetText("email2"));
        }
        headerBuilder.AddRow("hdr0", DateHelper.GetText("ZALTEREL_hdr0"));
        headerBuilder.AddRow("hdr5", DateHelper.GetText("ZALTEREL_hdr5"));

        headerBuilder.AddRow("hdr9", filter);

        dt = headerBuilder.ToDataTable();

        _reportData.Tables.Add(dt);
    }

    #endregion

    #region "Form Events"
    private void frmSalesReportAlp_Load(object sender, EventArgs e)
    {
        InitializeVariables();
    }
    #endregion

    #region "Control Events"

    /// <summary>
    /// chkusd picks the USD layout (_rptDefformat) over the default one. The path is the folder, a
    /// backslash, the layout name and AppSettings.ajpn.
    /// </summary>
    private void cmdPreview_Click(object sender, EventArgs e)
    {
        string _rptFormat = string.Empty;
        if (chkusd.Checked)
        {
            _rptFormat = _rptDefformat;
        }
        else
        {
            _rptFormat = _rptFileName;
        }

        GetSalesData();
        FillDataSet();
        ReportFileWriter.Preview(
        _rptFileLocation + "\\" + _rptFormat + AppSettings.ajpn
                                 , _reportData);
    }

    private void ExportToExcel(object sender, EventArgs e)
    {
        string _rptFormat = string.Empty;
        if (chkusd.Checked)
        {
            _rptFormat = _rptDefformat;
        }
        else
        {
            _rptFormat = _rptFileName;
        }

        _accessChecker.aop("CashFlowStatement", AccessChecker.AccessLevel.View, false);

        GetSalesData();
        FillDataSet();
        ReportFileWriter.ExportToExcel(_rptFileLocation + "\\" + _rptFormat + AppSettings.ajpn, _reportData);
    }


    private void cmdClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Always passes today's month, whatever year is chosen; the report runs recompute the dates
    /// anyway.
    /// </summary>
    private void yearChanged(object sender, EventArgs e)
    {
        SelectDate(DateTime.Today.Month);
    }
    #endregion

    #region "designerPlaceholder"
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.SimpleButton cmdClose;
    private DevExpress.XtraEditors.SimpleButton ComdPdfExcel;
    private DevExpress.XtraEditors.SimpleButton cmdPreview;
    private System.Windows.Forms.GroupBox Pfilter;
    private DevExpress.XtraEditors.LabelControl descOrgFinpt;
    private DevExpress.XtraEditors.SpinEdit spn;
    private DevExpress.XtraEditors.CheckEdit chkusd;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// spn is limited to 2000 through 2100 in whole digits. Its EditValueChanged event, the
    /// buttons' Click events and the form's Load event are wired here to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthlyReportForm));
        Pfilter = new System.Windows.Forms.GroupBox();
        chkusd = new DevExpress.XtraEditors.CheckEdit();
        descOrgFinpt = new DevExpress.XtraEditors.LabelControl();
        spn = new DevExpress.XtraEditors.SpinEdit();
        cmdPreview = new DevExpress.XtraEditors.SimpleButton();
        ComdPdfExcel = new DevExpress.XtraEditors.SimpleButton();
        cmdClose = new DevExpress.XtraEditors.SimpleButton();
        Pfilter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(chkusd.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(spn.Properties)).BeginInit();
        SuspendLayout();
        // 
        //   Pfilter
        // 
        Pfilter.Controls.Add(chkusd);
        Pfilter.Controls.Add(descOrgFinpt);
        Pfilter.Controls.Add(spn);
        Pfilter.Location = new System.Drawing.Point(12, 13);
        Pfilter.Name = "Pfilter";
        Pfilter.Size = new System.Drawing.Size(447, 158);
        Pfilter.TabIndex = 0;
        Pfilter.TabStop = false;
        // 
        //   chkusd
        // 
        chkusd.Location = new System.Drawing.Point(94, 90);
        chkusd.Name = "chkusd";
        chkusd.Properties.Caption = "Show In USD";
        chkusd.Size = new System.Drawing.Size(193, 19);
        chkusd.TabIndex = 93;
        // 
        //   YearT
        // 
        descOrgFinpt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        descOrgFinpt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        descOrgFinpt.Location = new System.Drawing.Point(15, 36);
        descOrgFinpt.Name = "YearT";
        descOrgFinpt.Size = new System.Drawing.Size(75, 13);
        descOrgFinpt.TabIndex = 92;
        descOrgFinpt.Text = "Report of YEAR";
        // 
        //   spn
        // 
        spn.EditValue = new decimal(new int[] {
        2000,
        0,
        0,
        0});
        spn.Location = new System.Drawing.Point(96, 33);
        spn.Name = "spn";
        spn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        spn.Properties.DisplayFormat.FormatString = "f0";
        spn.Properties.Mask.EditMask = "f0";
        spn.Properties.MaxLength = 4;
        spn.Properties.MaxValue = new decimal(new int[] {
        2100,
        0,
        0,
        0});
        spn.Properties.MinValue = new decimal(new int[] {
        2000,
        0,
        0,
        0});
        spn.Size = new System.Drawing.Size(57, 20);
        spn.TabIndex = 91;
        spn.EditValueChanged += new System.EventHandler(yearChanged);
        // 
        //   cmdPreview
        // 
        cmdPreview.Image = ((System.Drawing.Image)(resources.GetObject("cmdPreview.Image")));
        cmdPreview.Location = new System.Drawing.Point(476, 49);
        cmdPreview.Name = "cmdPreview";
        cmdPreview.Size = new System.Drawing.Size(84, 24);
        cmdPreview.TabIndex = 2;
        // The two buttons' captions were swapped: "Excel" ran the preview and "Preview" the export.
        cmdPreview.Text = "&Preview";
        cmdPreview.Click += new System.EventHandler(cmdPreview_Click);
        // 
        //   ComdPdfExcel
        // 
        ComdPdfExcel.Image = ((System.Drawing.Image)(resources.GetObject("ComdPdfExcel.Image")));
        ComdPdfExcel.Location = new System.Drawing.Point(476, 20);
        ComdPdfExcel.Name = "ComdPdfExcel";
        ComdPdfExcel.Size = new System.Drawing.Size(84, 24);
        ComdPdfExcel.TabIndex = 1;
        ComdPdfExcel.Text = "&Excel";
        ComdPdfExcel.Click += new System.EventHandler(ExportToExcel);
        // 
        //   cmdClose
        // 
        cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
        cmdClose.Location = new System.Drawing.Point(476, 147);
        cmdClose.Name = "cmdClose";
        cmdClose.Size = new System.Drawing.Size(84, 24);
        cmdClose.TabIndex = 3;
        cmdClose.Text = "&Close";
        cmdClose.Click += new System.EventHandler(cmdClose_Click);
        // 
        //   frmBRAVIRAMonthlySalesRptAlp
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(573, 203);
        Controls.Add(Pfilter);
        Controls.Add(cmdPreview);
        Controls.Add(ComdPdfExcel);
        Controls.Add(cmdClose);
        Name = "frmBRAVIRAMonthlySalesRptAlp";
        Text = "Cash Flow Rep. V2012.09.25";
        Load += new System.EventHandler(frmSalesReportAlp_Load);
        Pfilter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(chkusd.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(spn.Properties)).EndInit();
        ResumeLayout(false);

    }

    #endregion
}
