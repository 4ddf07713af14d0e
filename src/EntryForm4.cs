/*
 * Shows a cashier's open shift fund, lets the user close it, and renders a closing slip as
 * fixed-width text. On load, InitializeFields fills the identity editors and calls LoadShiftData,
 * which finds the open fund number, reads its beginning amount, start date and balance, queries
 * sales since that start, and derives the ending amount. The hidden txtCashierNo editor carries
 * that fund number into every save and payment query. Printing and previewing run
 * LoadPrinterSettings, CollectReportData and one BuildReport method, whose rows land in rtbReport;
 * printing also saves and then writes them out through OutputReport. Both the close-shift and
 * print paths refuse to save while DataHelper.HasOpenDocuments() is true.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Callers read the outcome through GetCompletionState, which stays 0 unless OnPrintClick reaches
/// the end of its output path.
/// </summary>
public sealed class EntryForm4 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Used only by OnBackupClick to decide whether the backup may run.
    /// </summary>
    private AccessChecker accessChecker = new AccessChecker();
    private AccessChecker sessionChecker;
    private ComboBinder comboBinder;
    private PriceCalculator priceCalculator;
    /// <summary>
    /// Shared by every query method here; each one calls SetQuery, then AddParameter, then Fill in
    /// sequence, so two queries must not be built at the same time.
    /// </summary>
    private DataAccess dataAccess;
    private DataLoader dataLoader = new DataLoader();
    /// <summary>
    /// Opened in the constructor and later read through apnn by LoadPrinterSettings for the printer
    /// path, feed count and printer type.
    /// </summary>
    private LogWriter logWriter = new LogWriter();
    private DataSet dataSet = new DataSet(StringResolver.sen(-1292817225));
    /// <summary>
    /// printerPath, feedLines, reportWidth and printerType are all set by LoadPrinterSettings
    /// before a slip is built; printerPath is the target of every FileWriter.sto call.
    /// </summary>
    private string printerPath = string.Empty;
    /// <summary>
    /// Number of extra rows appended at the end of each slip; 0 adds none.
    /// </summary>
    private int feedLines;
    /// <summary>
    /// Chosen from printerType as 40, 30 or 48; an unmatched type leaves the previous value, which
    /// starts at 0.
    /// </summary>
    private int reportWidth;
    private string printerType = string.Empty;
    /// <summary>
    /// The report* fields are a snapshot taken by CollectReportData and read only by the three
    /// BuildReport methods.
    /// </summary>
    private string reportUserId = string.Empty;
    private string reportTerminalNo = string.Empty;
    private string reportCashierName = string.Empty;
    private decimal reportBegin;
    private decimal reportSales;
    private decimal reportBalance;
    private decimal reportEnding;
    private DateTime reportStartDate = DateTime.Now;
    private DateTime reportEndDate = DateTime.Now;
    /// <summary>
    /// Filled from three separate queries and paired by index: entry i of names and remarks belongs
    /// to entry i of amounts.
    /// </summary>
    private string[] paymentNames;
    private decimal[] paymentAmounts;
    private string[] paymentRemarks;
    /// <summary>
    /// Set to 1 only after OnPrintClick has sent the slip to OutputReport.
    /// </summary>
    private int completionState;
    /// <summary>
    /// Replaced on every build, so it is null until the first preview or print builds a slip.
    /// </summary>
    private ReportBuilder reportBuilder;
    /// <summary>
    /// Copied from AppSettings.ajop; WriteReportToPrinter checks its ending to decide on a second
    /// write.
    /// </summary>
    private string printerPort = string.Empty;
    private IContainer components;
    private TextEdit txtUserId;
    private LabelControl lblUserId;
    private LabelControl lblStartDate;
    private LabelControl lblTerminalNo;
    private LabelControl lblCashierName;
    private TextEdit txtCashierName;
    private LabelControl lblBeginning;
    private LabelControl lblEnding;
    private LabelControl lblBalance;
    private SimpleButton btnCashFund;
    private SimpleButton btnCloseShift;
    private TextEdit txtTerminalNo;
    private LabelControl lblSales;
    private SimpleButton btnAdjust;
    private TextEdit txtBeginning;
    private TextEdit txtSales;
    private TextEdit txtBalance;
    private TextEdit txtEnding;
    private SimpleButton btnReview;
    private RichTextBox rtbReport;
    private SimpleButton btnClose;
    private SimpleButton btnPrint;
    private SimpleButton btnPreview;
    /// <summary>
    /// Hidden and disabled; holds the open fund number that LoadShiftData finds, and every save,
    /// payment query and export reads its value back.
    /// </summary>
    private TextEdit txtCashierNo;
    private DateEdit dateStart;
    private SimpleButton btnBackup;

    public EntryForm4()
    {
        InitializeComponent();
        this.sessionChecker = new AccessChecker();
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        // logWriter is opened here, before any call to LoadPrinterSettings reads settings from it.
        this.dataLoader.apgb();
        this.logWriter.Open();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        // With KeyPreview on, the form's KeyDown handler sees F2 even while a child editor has
        // focus.
        base.KeyPreview = true;
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        InitializeFields();
    }

    private void LoadShiftData()
    {
        // Looks up the open fund with the same three values that InitializeFields puts into the
        // identity editors; an empty string means no open fund.
        string text = this.comboBinder.GetOpenFund(AccessChecker.AccessLevel2, DataHelper.GetMachineName(), AppSettings.UserName);
        if (!text.Equals(string.Empty))
        {
            decimal begin;
            DateTime date;
            decimal balance;
            // The third output reads the column that SaveRecord and SaveQuietly later write the
            // balance back into.
            GetShiftFund(text, out begin, out date, out balance);
            // Sales are summed over the window from the fund's start date up to now.
            decimal sales = this.GetSalesTotal(date);
            // Ending is computed here and shown, and SaveRecord later stores whatever the ending
            // editor holds.
            decimal ending = this.ComputeEnding(begin, sales, balance);
            this.txtCashierNo.EditValue = text;
            this.txtBeginning.EditValue = begin;
            this.dateStart.DateTime = date;
            this.txtSales.EditValue = sales;
            this.txtBalance.EditValue = balance;
            this.txtEnding.EditValue = ending;
            this.paymentAmounts = this.GetPaymentAmounts(text);
            this.paymentNames = this.GetPaymentNames(text);
            this.paymentRemarks = this.GetPaymentRemarks(text);
            return;
        }
        // With no open fund every amount shows 0 and the start date shows the current time; the
        // payment arrays are left as they were.
        this.txtCashierNo.EditValue = string.Empty;
        this.txtBeginning.EditValue = new decimal(0);
        this.dateStart.DateTime = DateTime.Now;
        this.txtSales.EditValue = new decimal(0);
        this.txtBalance.EditValue = new decimal(0);
        this.txtEnding.EditValue = new decimal(0);
    }

    /// <summary>
    /// The four amount editors are passed to DataHelper.FormatAmountEdit before LoadShiftData fills them. The
    /// disabled identity fields are given black text, so they stay readable while locked.
    /// </summary>
    private void InitializeFields()
    {
        this.txtCashierName.EditValue = DataHelper.GetMachineName();
        this.txtUserId.EditValue = AccessChecker.AccessLevel2;
        this.txtTerminalNo.EditValue = AppSettings.UserName;
        this.txtCashierName.Properties.AppearanceDisabled.ForeColor = Color.Black;
        this.txtUserId.Properties.AppearanceDisabled.ForeColor = Color.Black;
        this.txtTerminalNo.Properties.AppearanceDisabled.ForeColor = Color.Black;
        this.dateStart.Properties.AppearanceDisabled.ForeColor = Color.Black;
        DataHelper.FormatAmountEdit(this.txtBeginning, true);
        DataHelper.FormatAmountEdit(this.txtSales, true);
        DataHelper.FormatAmountEdit(this.txtBalance, true);
        DataHelper.FormatAmountEdit(this.txtEnding, true);
        this.btnAdjust.Enabled = false;
        // LoadShiftData runs last, so the values it writes appear in editors that are already
        // formatted.
        this.LoadShiftData();
    }

    /// <summary>
    /// Queries sales between the given date and now for this user, terminal and machine.
    /// </summary>
    private decimal GetSalesTotal(DateTime date)
    {
        DataTable dt = null;
        this.dataAccess.SetQuery(StringResolver.sen(-1292050383));
        this.dataAccess.AddParameter(StringResolver.sen(-1292536771), date);
        this.dataAccess.AddParameter(StringResolver.sen(-1292408519), DateTime.Now);
        this.dataAccess.AddParameter(StringResolver.sen(-1292325482), AccessChecker.AccessLevel2);
        this.dataAccess.AddParameter(StringResolver.sen(-1292325479), AppSettings.UserName);
        this.dataAccess.AddParameter(StringResolver.sen(-1292137271), DataHelper.GetMachineName());
        this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);
        // The loop keeps overwriting the result, so the last row's value is returned; a null table
        // or zero rows gives 0.00.
        decimal sales = 0.00M;
        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sales = DataHelper.ToDecimal(dt.Rows[i][StringResolver.sen(-1292046628)]);
            }
        }
        dt = null;
        return sales;
    }

    /// <summary>
    /// Ending equals beginning plus sales minus balance; for example 1000 + 2500 - 300 gives 3200.
    /// </summary>
    private decimal ComputeEnding(decimal begin, decimal sales, decimal balance)
    {
        decimal bgin = begin;
        decimal slsm = sales;
        decimal blnc = balance;
        return bgin + slsm - blnc;
    }

    /// <summary>
    /// Outputs are preset to 0, 0 and DateTime.MinValue, so a lookup that reads no row leaves those
    /// defaults.
    /// </summary>
    private void GetShiftFund(string cashierno, out decimal begin, out DateTime date, out decimal sales)
    {
        DataTable dt = null;
        begin = 0.00M;
        sales = 0;
        // Convert.ToDateTime(null) yields DateTime.MinValue.
        date = Convert.ToDateTime(null);
        this.dataAccess.SetQuery(StringResolver.sen(-1292146626));
        this.dataAccess.AddParameter(StringResolver.sen(-1292152406), cashierno);
        if (this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true) > 0)
        {
            return;
        }
        // Only the first row is read; the loop returns right after assigning it.
        foreach (DataRow row in dt.Rows)
        {
            begin = DataHelper.ToDecimal(row[StringResolver.sen(-1292328672)]);
            date = DataHelper.ToDateTime(row[StringResolver.sen(-1292328637)]);
            sales = DataHelper.ToDecimal(row[StringResolver.sen(-1292325181)]);
            return;
        }
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        base.Close();
    }

    /// <summary>
    /// Updates the fund row whose number matches txtCashierNo and whose flag column is currently
    /// true, storing sales, balance, ending and the current time, and setting the flag to false.
    /// Once committed, that row no longer matches the flag condition, so a second SaveRecord for
    /// the same fund updates no row.
    /// </summary>
    public void SaveRecord()
    {
        string mnr;
        mnr = string.Empty;

        decimal bgn = Convert.ToDecimal(this.txtBeginning.EditValue);
        decimal sles = Convert.ToDecimal(this.txtSales.EditValue);
        decimal blnc = Convert.ToDecimal(this.txtBalance.EditValue);
        decimal eding = Convert.ToDecimal(this.txtEnding.EditValue);
        DateTime xdat = this.dateStart.DateTime;
        // The date column is written with the current time, not with the start date in dateStart.
        xdat = DateTime.Now;
        string cshno = (this.txtCashierNo.EditValue).ToString();
        string mtid = this.txtUserId.EditValue.ToString();
        string termno = this.txtTerminalNo.EditValue.ToString();
        string cshnme = this.txtCashierName.EditValue.ToString();

        BatchWriter udbo;
        udbo = new BatchWriter();
        udbo.Begin(BatchWriter.BatchOperation.UPDATE, StringResolver.sen(-1292325306));
        udbo.AddValue(StringResolver.sen(-1292328653), sles);
        udbo.AddValue(StringResolver.sen(-1292325181), blnc);
        udbo.AddValue(StringResolver.sen(-1292325152), eding);
        udbo.AddValue(StringResolver.sen(-1292328607), xdat);
        // Clearing this flag is the difference from SaveQuietly, which leaves the flag and the
        // date column alone.
        udbo.AddValue(StringResolver.sen(-1292325207), false);
        udbo.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), cshno, StringResolver.sen(-1292149078));
        udbo.AddWhere(StringResolver.sen(-1292325207), StringResolver.sen(-1292828373), true, string.Empty);
        udbo.EndStatement();
        // A Commit result of 0 writes an UPDATE audit entry; any other result shows the message
        // that Commit returned in mnr.
        if (udbo.Commit(out mnr) == 0)
        {
            AuditLog.Write(AuditLog.AuditAction.UPDATE, string.Empty, StringResolver.sen(-1292046624), string.Empty, string.Empty, AuditLog.AuditSource.LOCAL,
                AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
        }
        else
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292046707)), mnr);
        }
    }

    /// <summary>
    /// Stores sales, balance and ending for the still-flagged fund row without clearing the flag or
    /// writing the date, so it can run any number of times before the shift closes. No audit entry
    /// is written, and only a failed commit shows a message.
    /// </summary>
    public void SaveQuietly()
    {
        string mnr;
        mnr = string.Empty;
        decimal bgn = Convert.ToDecimal(this.txtBeginning.EditValue);
        decimal sles = Convert.ToDecimal(this.txtSales.EditValue);
        decimal blnc = Convert.ToDecimal(this.txtBalance.EditValue);
        decimal eding = Convert.ToDecimal(this.txtEnding.EditValue);

        DateTime xdte = this.dateStart.DateTime;
        DateTime xdat = DateTime.Now;
        string cshno = (this.txtCashierNo.EditValue).ToString();
        string mtid = this.txtUserId.EditValue.ToString();
        string termno = this.txtTerminalNo.EditValue.ToString();
        string cshnme = this.txtCashierName.EditValue.ToString();
        BatchWriter udbo;
        udbo = new BatchWriter();
        udbo.Begin(BatchWriter.BatchOperation.UPDATE, StringResolver.sen(-1292325306));
        udbo.AddValue(StringResolver.sen(-1292328653), sles);
        udbo.AddValue(StringResolver.sen(-1292325181), blnc);
        udbo.AddValue(StringResolver.sen(-1292325152), eding);
        udbo.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), cshno, StringResolver.sen(-1292149078));
        udbo.AddWhere(StringResolver.sen(-1292325207), StringResolver.sen(-1292828373), true, string.Empty);
        udbo.EndStatement();
        if (udbo.Commit(out mnr) != 0)
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292046685)), mnr);
        }
    }

    /// <summary>
    /// Returns the balance column from the last row returned for this machine, user, terminal and
    /// date, or 0.00 when there are no rows.
    /// </summary>
    private decimal GetSalesByDate(DateTime date)
    {
        DataTable dt = null;
        this.dataAccess.SetQuery(StringResolver.sen(-1292046661));
        this.dataAccess.AddParameter(StringResolver.sen(-1292325384), DataHelper.GetMachineName());
        this.dataAccess.AddParameter(StringResolver.sen(-1292325482), AccessChecker.AccessLevel2);
        this.dataAccess.AddParameter(StringResolver.sen(-1292325479), AppSettings.UserName);
        this.dataAccess.AddParameter(StringResolver.sen(-1292622855), date);
        this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);

        decimal sales = 0.00M;
        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sales = DataHelper.ToDecimal(dt.Rows[i][StringResolver.sen(-1292325181)]);
            }
        }
        dt = null;
        return sales;
    }

    /// <summary>
    /// Closes the shift after a Yes/No confirmation. If DataHelper.HasOpenDocuments() is true, it shows a
    /// warning and opens the named child window if none by that name is open, without saving.
    /// Otherwise it saves the closing and calls vvd(6) on the main window.
    /// </summary>
    private void OnCloseShiftClick(object sender, EventArgs e)
    {
        if (MessageBox.Show(StringResolver.sen(-1292046353) + AccessChecker.AccessLevel2 + StringResolver.sen(-1292046419), AppInfo.ProductName,
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }
        if (DataHelper.HasOpenDocuments())
        {
            base.Dispose();
            base.Close();
            MessageBox.Show(StringResolver.sen(-1292046405), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The names of all open forms are collected so that the child window is opened only
            // when none with that name exists yet.
            ArrayList windows = new ArrayList();
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Form name = Application.OpenForms[i] as Form;
                windows.Add(name.Name);
            }
            if (!windows.Contains(StringResolver.sen(-1292023605)))
            {
                Form main = new ChildWindow(StringResolver.sen(-1292813812));
                main.Name = StringResolver.sen(-1292023605);
                main.MdiParent = MainWindow.vvc();
                main.Show();
            }
            return;
        }

        // SaveRecord runs only after the confirmation and the open-document check both pass.
        this.SaveRecord();
        base.Dispose();
        base.Close();

        // The null check covers a vvc() result that is not a MainWindow; in that case vvd(6) is
        // skipped.
        MainWindow mainForm = MainWindow.vvc() as MainWindow;
        if (mainForm != null)
        {
            mainForm.vvd(6);
        }
        mainForm = null;
    }

    private void OnCashFundClick(object sender, EventArgs e)
    {
        decimal begin = Convert.ToDecimal(this.txtBeginning.EditValue);
        decimal sales = Convert.ToDecimal(this.txtSales.EditValue);
        decimal balance = Convert.ToDecimal(this.txtBalance.EditValue);
        decimal ending = Convert.ToDecimal(this.txtEnding.EditValue);
        // The dialog receives the fund number and the current beginning, sales and balance
        // figures.
        DetailsDialog cashFundForm = new DetailsDialog(this.txtCashierNo.EditValue.ToString(), begin, sales, balance);
        cashFundForm.ShowDialog();
        // When aptn() returns 1, InitializeFields runs again, so every editor and the payment
        // arrays are reloaded from the database.
        if (cashFundForm.aptn() == 1)
        {
            this.InitializeFields();
        }
    }

    private void OnReviewClick(object sender, EventArgs e)
    {
        // The current sales, balance and ending are written to the flagged fund row before the
        // review dialog opens.
        this.SaveQuietly();
        ReviewForm salesPerPayment = new ReviewForm();
        salesPerPayment.ShowDialog();
    }

    private void OnAdjustClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The value from this method is passed to ExportWriter as mcshno alongside the fund number.
    /// </summary>
    private string GetExportCode()
    {
        return StringResolver.sen(-1292698592);
    }

    /// <summary>
    /// The array is sized to the row count, so a null table gives an empty array and the report
    /// loops print no payment block.
    /// </summary>
    private decimal[] GetPaymentAmounts(string cashierno)
    {
        DataTable dt = null;
        this.dataAccess.SetQuery(StringResolver.sen(-1292325047));
        this.dataAccess.AddParameter(StringResolver.sen(-1292891362), cashierno);
        this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);

        decimal[] c_mtyps = new decimal[dt == null ? 0 : dt.Rows.Count];
        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                c_mtyps[i] = DataHelper.ToDecimal(dt.Rows[i][StringResolver.sen(-1292325181)]);
            }
        }
        dt = null;
        return c_mtyps;
    }

    /// <summary>
    /// Same query shape as GetPaymentAmounts, reading a text column; its order must match the
    /// amounts query for the index pairing to hold.
    /// </summary>
    private string[] GetPaymentNames(string cashierno)
    {
        DataTable dt = null;
        this.dataAccess.SetQuery(StringResolver.sen(-1292325094));
        this.dataAccess.AddParameter(StringResolver.sen(-1292891362), cashierno);
        this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);

        string[] c_mnme = new string[dt == null ? 0 : dt.Rows.Count];
        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                c_mnme[i] = DataHelper.ToText(dt.Rows[i][StringResolver.sen(-1292325653)]);
            }
        }
        dt = null;
        return c_mnme;
    }

    /// <summary>
    /// Same shape again for the remarks column; each remark is later wrapped by the BuildReport
    /// methods.
    /// </summary>
    private string[] GetPaymentRemarks(string cashierno)
    {
        DataTable dt = null;
        this.dataAccess.SetQuery(StringResolver.sen(-1292325756));
        this.dataAccess.AddParameter(StringResolver.sen(-1292891362), cashierno);
        this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);

        string[] cc_mnme = new string[dt == null ? 0 : dt.Rows.Count];
        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                cc_mnme[i] = DataHelper.ToText(dt.Rows[i][StringResolver.sen(-1292325801)]);
            }
        }
        dt = null;
        return cc_mnme;
    }

    private void LoadPrinterSettings()
    {
        printerPath = logWriter.apnn(StringResolver.sen(-1292873510));
        // Convert.ToInt32 returns 0 for a null string and throws FormatException for non-numeric
        // text.
        feedLines = Convert.ToInt32(logWriter.apnn(StringResolver.sen(-1292873599)));
        printerType = logWriter.apnn(StringResolver.sen(-1292873700));
        printerPort = AppSettings.ajop;

        // Each printer type maps to one paper width, and OnPrintClick and OnPreviewClick pick the
        // matching BuildReport method using the same strings; any other type builds no slip.
        if (printerType.Equals(StringResolver.sen(-1292713286)))
        {
            reportWidth = 40;

        }
        else if (printerType.Equals(StringResolver.sen(-1292713312)))
        {
            reportWidth = 30;
        }
        else if (printerType.Equals(StringResolver.sen(-1292713388)))
        {
            reportWidth = 48;
        }
    }

    /// <summary>
    /// Takes a fresh snapshot of the editors for the slip, with the end date set to the moment of
    /// the call.
    /// </summary>
    private void CollectReportData()
    {
        reportBegin = Convert.ToDecimal(this.txtBeginning.EditValue);
        reportSales = Convert.ToDecimal(this.txtSales.EditValue);
        reportBalance = Convert.ToDecimal(this.txtBalance.EditValue);
        reportEnding = Convert.ToDecimal(this.txtEnding.EditValue);
        reportStartDate = this.dateStart.DateTime;
        reportEndDate = DateTime.Now;
        reportUserId = this.txtUserId.EditValue.ToString();
        reportTerminalNo = this.txtTerminalNo.EditValue.ToString();
        reportCashierName = this.txtCashierName.EditValue.ToString();

        string cashierNo = this.txtCashierNo.EditValue.ToString();
        // Payment arrays are reloaded here, so the slip uses current rows even if LoadShiftData
        // skipped them because no fund was found.
        this.paymentAmounts = this.GetPaymentAmounts(cashierNo);
        this.paymentNames = this.GetPaymentNames(cashierNo);
        this.paymentRemarks = this.GetPaymentRemarks(cashierNo);

    }

    /// <summary>
    /// Lays out the slip for 40-column paper; each label width plus value width adds up to 40.
    /// </summary>
    private void BuildReport40()
    {
        string str = string.Empty;
        int i;
        int paperWidth = reportWidth;
        // A new builder for each build keeps rows from an earlier preview out of this slip.
        reportBuilder = new ReportBuilder(paperWidth);
        reportBuilder.mic();
        // rtbReport is cleared so that only this slip's rows are shown.
        this.rtbReport.Clear();

        str = reportBuilder.apig(StringResolver.sen(-1292326243), paperWidth);
        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);
        reportBuilder.mic(str, 0);
        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);

        // Identity and amount rows use 13 + 27 = 40 columns.
        str = reportBuilder.apig(StringResolver.sen(-1292326219), 13) + reportBuilder.mid(this.reportUserId, 27);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326335), 13) + reportBuilder.mid(this.reportTerminalNo, 27);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326310), 13) + reportBuilder.mid(this.reportCashierName, 27);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326281), 13) + reportBuilder.mid(this.reportBegin.ToString(StringResolver.sen(-1292826732)), 27);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326400), 13) + reportBuilder.mid(this.reportSales.ToString(StringResolver.sen(-1292826732)), 27);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326371), 13) + reportBuilder.mid(this.reportBalance.ToString(StringResolver.sen(-1292826732)), 27);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326346), 13) + reportBuilder.mid(this.reportEnding.ToString(StringResolver.sen(-1292826732)), 27);
        reportBuilder.mic(str, 0);

        // Date rows use 14 + 26 = 40 columns.
        str = reportBuilder.apig(StringResolver.sen(-1292325949), 14) + reportBuilder.mid(this.reportStartDate.ToString(), 26);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325924), 14) + reportBuilder.mid(this.reportEndDate.ToString(), 26);
        reportBuilder.mic(str, 0);

        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325911), 17) + reportBuilder.apig(string.Empty, 40);
        reportBuilder.mic(str, 0);

        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);
        // The loop is bounded by paymentAmounts.Length, so paymentNames and paymentRemarks must
        // have at least as many entries.
        for (i = 0; i < paymentAmounts.Length; i++)
        {
            // Amount and name rows use 18 + 22 = 40 columns.
            str = reportBuilder.apig(StringResolver.sen(-1292326004), 18) + reportBuilder.mid(paymentAmounts[i].ToString(StringResolver.sen(-1292826732)), 22);
            reportBuilder.mic(str, 0);

            str = reportBuilder.apig(StringResolver.sen(-1292325979), 18) + reportBuilder.mid(paymentNames[i], 22);
            reportBuilder.mic(str, 0);

            str = reportBuilder.apig(StringResolver.sen(-1292325958), 18);
            reportBuilder.mic(str, 0);

            // Remarks wrap at 36 characters after a 4-column prefix, 4 + 36 = 40. For an
            // 80-character remark, mod = 2 and rem = 80 - 72 = 8, giving two 36-character rows and
            // one 8-character row; at exactly 72 characters rem is 0 and no third row is added.
            int idx = 0;
            const int wspace = 36;
            if (paymentRemarks[i].Length > wspace)
            {
                int mod = paymentRemarks[i].Length / wspace;
                int rem = paymentRemarks[i].Length - wspace * mod;
                for (int j = 0; j < mod; j++)
                {
                    str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i].Substring(idx, wspace), wspace);
                    reportBuilder.mic(str, 0);
                    idx += wspace;
                }
                if (rem != 0)
                {
                    str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i].Substring(idx), wspace);
                    reportBuilder.mic(str, 0);
                }
            }
            else
            {
                str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i], wspace);
                reportBuilder.mic(str, 0);
            }
            // A full-width row closes each payment block.
            str = reportBuilder.apig(StringResolver.sen(-1292326042), 40);
            reportBuilder.mic(str, 0);
        }

        str = reportBuilder.apig(StringResolver.sen(-1292326039), 13) + reportBuilder.apig(DateTime.Now.ToString(StringResolver.sen(-1292326140)), 35);
        reportBuilder.mic(str, 0);

        // feedLines extra rows are added; with a count of 0 or less the loop body never runs.
        for (int j = 1; j <= feedLines; j++)
        {
            str = reportBuilder.mic(paperWidth);
            reportBuilder.mic(str, 0);
        }

        // Every row the builder holds is appended to the preview, each followed by the same
        // separator string that WriteReportToPrinter uses.
        foreach (string prntSlsRowx in reportBuilder.apid())
        {
            string val = prntSlsRowx + StringResolver.sen(-1292826408);
            this.rtbReport.AppendText(val);
        }
    }

    /// <summary>
    /// Same layout as BuildReport40 with wider value columns: 13 + 35 = 48, 14 + 34 = 48, 18 + 30 =
    /// 48, and remarks of 4 + 44 = 48.
    /// </summary>
    private void BuildReport48()
    {
        string str = string.Empty;
        int i;
        int paperWidth = reportWidth;
        reportBuilder = new ReportBuilder(paperWidth);
        reportBuilder.mic();
        this.rtbReport.Clear();

        str = reportBuilder.apig(StringResolver.sen(-1292326243), paperWidth);
        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);
        reportBuilder.mic(str, 0);
        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326219), 13) + reportBuilder.mid(this.reportUserId, 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326335), 13) + reportBuilder.mid(this.reportTerminalNo, 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326310), 13) + reportBuilder.mid(this.reportCashierName, 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326281), 13) + reportBuilder.mid(this.reportBegin.ToString(StringResolver.sen(-1292826732)), 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326400), 13) + reportBuilder.mid(this.reportSales.ToString(StringResolver.sen(-1292826732)), 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326371), 13) + reportBuilder.mid(this.reportBalance.ToString(StringResolver.sen(-1292826732)), 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326346), 13) + reportBuilder.mid(this.reportEnding.ToString(StringResolver.sen(-1292826732)), 35);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325949), 14) + reportBuilder.mid(this.reportStartDate.ToString(), 34);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325924), 14) + reportBuilder.mid(this.reportEndDate.ToString(), 34);
        reportBuilder.mic(str, 0);

        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325911), 18) + reportBuilder.apig(string.Empty, 40);
        reportBuilder.mic(str, 0);

        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);
        for (i = 0; i < paymentAmounts.Length; i++)
        {
            str = reportBuilder.apig(StringResolver.sen(-1292326004), 18) + reportBuilder.mid(paymentAmounts[i].ToString(StringResolver.sen(-1292826732)), 30);
            reportBuilder.mic(str, 0);

            str = reportBuilder.apig(StringResolver.sen(-1292325979), 18) + reportBuilder.mid(paymentNames[i], 30);
            reportBuilder.mic(str, 0);

            str = reportBuilder.apig(StringResolver.sen(-1292325958), 18);
            reportBuilder.mic(str, 0);

            int idx = 0;
            // Wrap example at 44: a 100-character remark gives mod = 2 and rem = 100 - 88 = 12, so
            // two 44-character rows and a 12-character row.
            const int wspace = 44;
            if (paymentRemarks[i].Length > wspace)
            {
                int mod = paymentRemarks[i].Length / wspace;
                int rem = paymentRemarks[i].Length - wspace * mod;
                for (int j = 0; j < mod; j++)
                {
                    str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i].Substring(idx, wspace), wspace);
                    reportBuilder.mic(str, 0);
                    idx += wspace;
                }
                if (rem != 0)
                {
                    str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i].Substring(idx), wspace);
                    reportBuilder.mic(str, 0);
                }
            }
            else
            {
                str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i], wspace);
                reportBuilder.mic(str, 0);
            }
            // The block separator spans all 48 columns.
            str = reportBuilder.apig(StringResolver.sen(-1292326042), 48);
            reportBuilder.mic(str, 0);
        }

        str = reportBuilder.apig(StringResolver.sen(-1292326039), 13) + reportBuilder.apig(DateTime.Now.ToString(StringResolver.sen(-1292326140)), 35);
        reportBuilder.mic(str, 0);

        for (int j = 1; j <= feedLines; j++)
        {
            str = reportBuilder.mic(paperWidth);
            reportBuilder.mic(str, 0);
        }

        foreach (string prntSlsRowx in reportBuilder.apid())
        {
            string val = prntSlsRowx + StringResolver.sen(-1292826408);
            this.rtbReport.AppendText(val);
        }
    }

    /// <summary>
    /// Same layout for 30-column paper: 13 + 17 = 30, 14 + 16 = 30, 18 + 12 = 30, and remarks of 4
    /// + 26 = 30.
    /// </summary>
    private void BuildReport30()
    {
        string str = string.Empty;
        int i;
        int paperWidth = reportWidth;
        reportBuilder = new ReportBuilder(paperWidth);
        reportBuilder.mic();
        this.rtbReport.Clear();

        str = reportBuilder.apig(StringResolver.sen(-1292326243), paperWidth);
        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);
        reportBuilder.mic(str, 0);
        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326219), 13) + reportBuilder.mid(this.reportUserId, 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326335), 13) + reportBuilder.mid(this.reportTerminalNo, 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326310), 13) + reportBuilder.mid(this.reportCashierName, 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326281), 13) + reportBuilder.mid(this.reportBegin.ToString(StringResolver.sen(-1292826732)), 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326400), 13) + reportBuilder.mid(this.reportSales.ToString(StringResolver.sen(-1292826732)), 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326371), 13) + reportBuilder.mid(this.reportBalance.ToString(StringResolver.sen(-1292826732)), 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292326346), 13) + reportBuilder.mid(this.reportEnding.ToString(StringResolver.sen(-1292826732)), 17);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325949), 14) + reportBuilder.mid(this.reportStartDate.ToString(), 16);
        reportBuilder.mic(str, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325924), 14) + reportBuilder.mid(this.reportEndDate.ToString(), 16);
        reportBuilder.mic(str, 0);

        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);

        str = reportBuilder.apig(StringResolver.sen(-1292325911), 17) + reportBuilder.apig(string.Empty, 32);
        reportBuilder.mic(str, 0);

        reportBuilder.mic(paperWidth, ReportBuilder.PrintMode.NONE, 0);
        for (i = 0; i < paymentAmounts.Length; i++)
        {
            str = reportBuilder.apig(StringResolver.sen(-1292326004), 18) + reportBuilder.mid(paymentAmounts[i].ToString(StringResolver.sen(-1292826732)), 12);
            reportBuilder.mic(str, 0);

            str = reportBuilder.apig(StringResolver.sen(-1292325979), 18) + reportBuilder.mid(paymentNames[i], 12);
            reportBuilder.mic(str, 0);

            str = reportBuilder.apig(StringResolver.sen(-1292325958), 18);
            reportBuilder.mic(str, 0);

            int idx = 0;
            // Wrap example at 26: a 26-character remark takes the single-row branch, while a
            // 27-character remark gives mod = 1 and rem = 1, so one full row plus a 1-character
            // row.
            const int wspace = 26;
            if (paymentRemarks[i].Length > wspace)
            {
                int mod = paymentRemarks[i].Length / wspace;
                int rem = paymentRemarks[i].Length - wspace * mod;
                for (int j = 0; j < mod; j++)
                {
                    str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i].Substring(idx, wspace), wspace);
                    reportBuilder.mic(str, 0);
                    idx += wspace;
                }
                if (rem != 0)
                {
                    str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i].Substring(idx), wspace);
                    reportBuilder.mic(str, 0);
                }
            }
            else
            {
                str = reportBuilder.apig(StringResolver.sen(-1292326061), 4) + reportBuilder.apig(paymentRemarks[i], wspace);
                reportBuilder.mic(str, 0);
            }
            // The block separator spans all 30 columns.
            str = reportBuilder.apig(StringResolver.sen(-1292326042), 30);
            reportBuilder.mic(str, 0);
        }

        str = reportBuilder.apig(StringResolver.sen(-1292326039), 13) + reportBuilder.apig(DateTime.Now.ToString(StringResolver.sen(-1292326140)), 35);
        reportBuilder.mic(str, 0);

        for (int j = 1; j <= feedLines; j++)
        {
            str = reportBuilder.mic(paperWidth);
            reportBuilder.mic(str, 0);
        }

        foreach (string prntSlsRowx in reportBuilder.apid())
        {
            string val = prntSlsRowx + StringResolver.sen(-1292826408);
            this.rtbReport.AppendText(val);
        }
    }

    /// <summary>
    /// Prints the closing slip. After confirmation and the HasOpenDocuments check, the closing is saved first,
    /// then printer settings and report data are loaded, and the slip is built for the configured
    /// width. An empty or unbuilt slip stops the method before output. On success completionState
    /// becomes 1, the form closes, and vvd(6) is called on the main window.
    /// </summary>
    private void OnPrintClick(object sender, EventArgs e)
    {
        string str = this.txtCashierNo.EditValue.ToString();
        if (
            MessageBox.Show(StringResolver.sen(-1292046571) + AccessChecker.AccessLevel2, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                             MessageBoxIcon.Question) == DialogResult.Cancel)
        {
            return;
        }

        // Unlike OnCloseShiftClick, this branch leaves the form open after the warning.
        if (DataHelper.HasOpenDocuments())
        {
            MessageBox.Show(StringResolver.sen(-1292046405), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ArrayList windows = new ArrayList();
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Form name = Application.OpenForms[i] as Form;
                windows.Add(name.Name);
            }
            if (!windows.Contains(StringResolver.sen(-1292023605)))
            {
                Form main = new ChildWindow(StringResolver.sen(-1292813812));
                main.Name = StringResolver.sen(-1292023605);
                main.MdiParent = MainWindow.vvc();
                main.Show();
            }
            return;
        }

        // The closing is saved before the slip is built, so the empty-slip checks below return
        // with the shift already closed.
        this.SaveRecord();
        this.LoadPrinterSettings();
        this.CollectReportData();
        if (printerType.Equals(StringResolver.sen(-1292713388)))
        {
            this.BuildReport48();
        }
        else if (printerType.Equals(StringResolver.sen(-1292713286)))
        {
            this.BuildReport40();
        }
        else if (printerType.Equals(StringResolver.sen(-1292713312)))
        {
            this.BuildReport30();
        }

        // This message appears after the build step whether or not a slip was built.
        MessageBox.Show(StringResolver.sen(-1292047288), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        if (reportBuilder == null)
        {
            MessageBox.Show(StringResolver.sen(-1292326127), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // An apic() result of 0 or less is treated like a missing slip, and nothing is output.
        if (reportBuilder.apic() <= 0)
        {
            MessageBox.Show(StringResolver.sen(-1292326127), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        this.OutputReport();

        // Set only after OutputReport returns without throwing.
        completionState = 1;

        MessageBox.Show(StringResolver.sen(-1292047329), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        base.Dispose();
        base.Close();

        MainWindow mainForm = MainWindow.vvc() as MainWindow;
        if (mainForm != null)
        {
            mainForm.vvd(6);
        }
        mainForm = null;

    }

    /// <summary>
    /// Writes the slip to the printer unless AppSettings.ReceiptFormat equals the export setting. In that
    /// case the closing figures and dates are handed to ExportWriter instead, and nothing is
    /// printed.
    /// </summary>
    private void OutputReport()
    {
        // Any ReceiptFormat other than the export value sends the slip to the printer.
        if (AppSettings.ReceiptFormat != StringResolver.sen(-1292713233))
        {
            this.WriteReportToPrinter();
            return;
        }
        // The export reads the editors directly, not the report* snapshot, so its end time is
        // taken again here.
        decimal xbgn = Convert.ToDecimal(this.txtBeginning.EditValue);
        decimal xsles = Convert.ToDecimal(this.txtSales.EditValue);
        decimal xblnc = Convert.ToDecimal(this.txtBalance.EditValue);
        decimal xeding = Convert.ToDecimal(this.txtEnding.EditValue);
        DateTime xdte;
        // Both dates start as DateTime.MinValue and are overwritten two lines below.
        xdte = Convert.ToDateTime(null);
        DateTime xdat;
        xdat = Convert.ToDateTime(null);
        xdte = this.dateStart.DateTime;
        xdat = DateTime.Now;
        string cshno = (this.txtCashierNo.EditValue).ToString();

        string mtid = this.txtUserId.EditValue.ToString();

        string termno = this.txtTerminalNo.EditValue.ToString();

        string cshnme = this.txtCashierName.EditValue.ToString();

        string mcshno = GetExportCode();

        ExportWriter acm = new ExportWriter();
        // Arguments go in this order: user id, terminal, cashier name, the four amounts, start and
        // end as strings, the export code, then the fund number.
        acm.wkj(mtid, termno, cshnme, xbgn, xsles, xblnc, xeding, xdte.ToString(), xdat.ToString(), mcshno, cshno);
    }

    private void WriteReportToPrinter()
    {
        // All rows are joined, each followed by the separator, and sent in a single FileWriter.sto
        // call.
        ArrayList prntSlsRows = this.reportBuilder.apid();
        string val = string.Empty;
        foreach (string row in prntSlsRows)
        {
            val = val + row + StringResolver.sen(-1292826408);
        }
        FileWriter.sto(this.printerPath, val);

        // When the port string ends with the given suffix, the output of BackupService.biv() is
        // written to the same printer path after the slip.
        if (this.printerPort.EndsWith(StringResolver.sen(-1292707743)))
        {
            string aoto = BackupService.biv();
            FileWriter.sto(this.printerPath, aoto);
        }
    }

    /// <summary>
    /// Returns 1 after a completed print and 0 otherwise.
    /// </summary>
    public int GetCompletionState()
    {
        return this.completionState;
    }

    /// <summary>
    /// Builds the slip into rtbReport only; it saves nothing, skips the open-document check and
    /// outputs nothing.
    /// </summary>
    private void OnPreviewClick(object sender, EventArgs e)
    {
        this.LoadPrinterSettings();
        this.CollectReportData();
        if (this.printerType.Equals(StringResolver.sen(-1292713286)))
        {
            this.BuildReport40();
            return;
        }
        if (this.printerType.Equals(StringResolver.sen(-1292713312)))
        {
            this.BuildReport30();
            return;
        }
        if (this.printerType.Equals(StringResolver.sen(-1292713388)))
        {
            this.BuildReport48();
        }
    }

    private void OnCashierNoChanged(object sender, EventArgs e)
    {
    }

    private void OnBackupClick(object sender, EventArgs e)
    {
        // aop is asked about the CLOSE level; a false result ends the method without starting a
        // backup.
        if (!this.accessChecker.aop(StringResolver.sen(-1292030941), AccessChecker.AccessLevel.CLOSE, true))
        {
            return;
        }
        BackupService.biu(false);
    }

    /// <summary>
    /// F2 routes to the backup button's handler and is marked handled, so the focused control does
    /// not also process it.
    /// </summary>
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F2)
        {
            this.OnBackupClick(sender, e);
            e.Handled = true;
        }
    }

    /// <summary>
    /// Disposes the designer components container before the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout: the identity, date and amount editors are disabled, the amount
    /// editors use one string as both display format and numeric mask, txtCashierNo is hidden, and
    /// btnAdjust is invisible at the same spot as btnReview. Load and KeyDown are wired to
    /// OnFormLoad and OnFormKeyDown.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EntryForm4));
        this.txtUserId = new TextEdit();
        this.lblUserId = new LabelControl();
        this.lblStartDate = new LabelControl();
        this.lblTerminalNo = new LabelControl();
        this.lblCashierName = new LabelControl();
        this.txtCashierName = new TextEdit();
        this.lblBeginning = new LabelControl();
        this.lblEnding = new LabelControl();
        this.lblBalance = new LabelControl();
        this.btnCashFund = new SimpleButton();
        this.txtTerminalNo = new TextEdit();
        this.lblSales = new LabelControl();
        this.btnAdjust = new SimpleButton();
        this.txtBeginning = new TextEdit();
        this.txtSales = new TextEdit();
        this.txtBalance = new TextEdit();
        this.txtEnding = new TextEdit();
        this.btnReview = new SimpleButton();
        this.btnCloseShift = new SimpleButton();
        this.rtbReport = new RichTextBox();
        this.btnClose = new SimpleButton();
        this.btnPrint = new SimpleButton();
        this.btnPreview = new SimpleButton();
        this.txtCashierNo = new TextEdit();
        this.dateStart = new DateEdit();
        this.btnBackup = new SimpleButton();
        ((ISupportInitialize)(this.txtUserId.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtCashierName.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtTerminalNo.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtBeginning.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtSales.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtBalance.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtEnding.Properties)).BeginInit();
        ((ISupportInitialize)(this.txtCashierNo.Properties)).BeginInit();
        ((ISupportInitialize)(this.dateStart.Properties.VistaTimeProperties)).BeginInit();
        ((ISupportInitialize)(this.dateStart.Properties)).BeginInit();
        base.SuspendLayout();

        this.txtUserId.Enabled = false;
        this.txtUserId.Location = new Point(98, 34);
        this.txtUserId.Name = StringResolver.sen(-1292047309);
        this.txtUserId.Size = new Size(150, 20);
        this.txtUserId.TabIndex = 1;

        this.lblUserId.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblUserId.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblUserId.Location = new Point(3, 37);
        this.lblUserId.Name = StringResolver.sen(-1292825150);
        this.lblUserId.Size = new Size(89, 13);
        this.lblUserId.TabIndex = 0;
        this.lblUserId.Text = StringResolver.sen(-1292046907);

        this.lblStartDate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblStartDate.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblStartDate.Location = new Point(3, 63);
        this.lblStartDate.Name = StringResolver.sen(-1292825574);
        this.lblStartDate.Size = new Size(89, 13);
        this.lblStartDate.TabIndex = 2;
        this.lblStartDate.Text = StringResolver.sen(-1292801172);

        this.lblTerminalNo.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblTerminalNo.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblTerminalNo.Location = new Point(3, 90);
        this.lblTerminalNo.Name = StringResolver.sen(-1292318219);
        this.lblTerminalNo.Size = new Size(89, 13);
        this.lblTerminalNo.TabIndex = 6;
        this.lblTerminalNo.Text = StringResolver.sen(-1292318330);

        this.lblCashierName.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblCashierName.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblCashierName.Location = new Point(3, 10);
        this.lblCashierName.Name = StringResolver.sen(-1292816560);
        this.lblCashierName.Size = new Size(89, 13);
        this.lblCashierName.TabIndex = 10;
        this.lblCashierName.Text = StringResolver.sen(-1292046889);

        this.txtCashierName.Enabled = false;
        this.txtCashierName.Location = new Point(98, 7);
        this.txtCashierName.Name = StringResolver.sen(-1292046876);
        this.txtCashierName.Size = new Size(150, 20);
        this.txtCashierName.TabIndex = 11;

        this.lblBeginning.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblBeginning.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblBeginning.Location = new Point(3, 115);
        this.lblBeginning.Name = StringResolver.sen(-1292816460);
        this.lblBeginning.Size = new Size(89, 13);
        this.lblBeginning.TabIndex = 12;
        this.lblBeginning.Text = StringResolver.sen(-1292806792);

        this.lblEnding.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblEnding.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblEnding.Location = new Point(3, 193);
        this.lblEnding.Name = StringResolver.sen(-1292816509);
        this.lblEnding.Size = new Size(89, 13);
        this.lblEnding.TabIndex = 14;
        this.lblEnding.Text = StringResolver.sen(-1292806875);

        this.lblBalance.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblBalance.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblBalance.Location = new Point(3, 167);
        this.lblBalance.Name = StringResolver.sen(-1292816831);
        this.lblBalance.Size = new Size(89, 13);
        this.lblBalance.TabIndex = 16;
        this.lblBalance.Text = StringResolver.sen(-1292046858);

        this.btnCashFund.Location = new Point(270, 10);
        this.btnCashFund.Name = StringResolver.sen(-1292046855);
        this.btnCashFund.Size = new Size(84, 24);
        this.btnCashFund.TabIndex = 18;
        this.btnCashFund.Text = StringResolver.sen(-1292049727);
        this.btnCashFund.Click += new EventHandler(this.OnCashFundClick);

        this.txtTerminalNo.Enabled = false;
        this.txtTerminalNo.Location = new Point(98, 86);
        this.txtTerminalNo.Name = StringResolver.sen(-1292046953);
        this.txtTerminalNo.Properties.MaxLength = 15;
        this.txtTerminalNo.Size = new Size(62, 20);
        this.txtTerminalNo.TabIndex = 20;

        this.lblSales.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblSales.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblSales.Location = new Point(3, 141);
        this.lblSales.Name = StringResolver.sen(-1292816746);
        this.lblSales.Size = new Size(89, 13);
        this.lblSales.TabIndex = 21;
        this.lblSales.Text = StringResolver.sen(-1292046937);

        this.btnAdjust.Location = new Point(270, 40);
        this.btnAdjust.Name = StringResolver.sen(-1292046935);
        this.btnAdjust.Size = new Size(84, 24);
        this.btnAdjust.TabIndex = 23;
        this.btnAdjust.Text = StringResolver.sen(-1292047034);
        this.btnAdjust.Visible = false;
        this.btnAdjust.Click += new EventHandler(this.OnAdjustClick);

        this.txtBeginning.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.txtBeginning.Enabled = false;
        this.txtBeginning.Location = new Point(98, 112);
        this.txtBeginning.Name = StringResolver.sen(-1292049639);
        this.txtBeginning.Properties.Appearance.Options.UseTextOptions = true;
        this.txtBeginning.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtBeginning.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtBeginning.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtBeginning.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtBeginning.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtBeginning.Size = new Size(150, 20);
        this.txtBeginning.TabIndex = 24;

        this.txtSales.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.txtSales.Enabled = false;
        this.txtSales.Location = new Point(98, 138);
        this.txtSales.Name = StringResolver.sen(-1292047031);
        this.txtSales.Properties.Appearance.Options.UseTextOptions = true;
        this.txtSales.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtSales.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtSales.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtSales.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtSales.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtSales.Size = new Size(150, 20);
        this.txtSales.TabIndex = 25;

        this.txtBalance.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.txtBalance.Enabled = false;
        this.txtBalance.Location = new Point(98, 164);
        this.txtBalance.Name = StringResolver.sen(-1292049043);
        this.txtBalance.Properties.Appearance.Options.UseTextOptions = true;
        this.txtBalance.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtBalance.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtBalance.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtBalance.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtBalance.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtBalance.Size = new Size(150, 20);
        this.txtBalance.TabIndex = 26;

        this.txtEnding.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.txtEnding.Enabled = false;
        this.txtEnding.Location = new Point(98, 190);
        this.txtEnding.Name = StringResolver.sen(-1292047004);
        this.txtEnding.Properties.Appearance.Options.UseTextOptions = true;
        this.txtEnding.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtEnding.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtEnding.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtEnding.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtEnding.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtEnding.Size = new Size(150, 20);
        this.txtEnding.TabIndex = 27;

        this.btnReview.Location = new Point(270, 40);
        this.btnReview.Name = StringResolver.sen(-1292676666);
        this.btnReview.Size = new Size(84, 24);
        this.btnReview.TabIndex = 28;
        this.btnReview.Text = StringResolver.sen(-1292102542);
        this.btnReview.Click += new EventHandler(this.OnReviewClick);

        this.btnCloseShift.Location = new Point(164, 216);
        this.btnCloseShift.Name = StringResolver.sen(-1292046989);
        this.btnCloseShift.Size = new Size(84, 30);
        this.btnCloseShift.TabIndex = 19;
        this.btnCloseShift.Text = StringResolver.sen(-1292047104);
        this.btnCloseShift.Click += new EventHandler(this.OnCloseShiftClick);

        this.rtbReport.BackColor = Color.White;
        this.rtbReport.Font = new Font(StringResolver.sen(-1292778767), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.rtbReport.Location = new Point(357, 6);
        this.rtbReport.Margin = new Padding(3, 4, 3, 4);
        this.rtbReport.Name = StringResolver.sen(-1292326083);
        this.rtbReport.ReadOnly = true;
        this.rtbReport.Size = new Size(372, 296);
        this.rtbReport.TabIndex = 29;
        this.rtbReport.Text = string.Empty;

        this.btnClose.Image = ((Image)(resources.GetObject((StringResolver.sen(-1292806658)))));
        this.btnClose.Location = new Point(645, 309);
        this.btnClose.Name = StringResolver.sen(-1292806773);
        this.btnClose.Size = new Size(84, 29);
        this.btnClose.TabIndex = 32;
        this.btnClose.Text = StringResolver.sen(-1292806758);
        this.btnClose.Click += new EventHandler(this.OnCloseClick);

        this.btnPrint.Image = ((Image)(resources.GetObject((StringResolver.sen(-1292047074)))));
        this.btnPrint.Location = new Point(450, 309);
        this.btnPrint.Name = StringResolver.sen(-1292047064);
        this.btnPrint.Size = new Size(84, 29);
        this.btnPrint.TabIndex = 31;
        this.btnPrint.Text = StringResolver.sen(-1292806678);
        this.btnPrint.Click += new EventHandler(this.OnPrintClick);

        this.btnPreview.Image = ((Image)(resources.GetObject((StringResolver.sen(-1292806729)))));
        this.btnPreview.Location = new Point(360, 309);
        this.btnPreview.Name = StringResolver.sen(-1292806847);
        this.btnPreview.Size = new Size(84, 29);
        this.btnPreview.TabIndex = 30;
        this.btnPreview.Text = StringResolver.sen(-1292824635);
        this.btnPreview.Click += new EventHandler(this.OnPreviewClick);

        this.txtCashierNo.Enabled = false;
        this.txtCashierNo.Location = new Point(98, 265);
        this.txtCashierNo.Name = StringResolver.sen(-1292047048);
        this.txtCashierNo.Size = new Size(150, 20);
        this.txtCashierNo.TabIndex = 33;
        this.txtCashierNo.Visible = false;
        this.txtCashierNo.EditValueChanged += new EventHandler(this.OnCashierNoChanged);

        this.dateStart.EditValue = null;
        this.dateStart.Enabled = false;
        this.dateStart.Location = new Point(98, 60);
        this.dateStart.Name = StringResolver.sen(-1292047669);
        this.dateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateStart.Properties.MaxLength = 15;
        this.dateStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateStart.Size = new Size(150, 20);
        this.dateStart.TabIndex = 3;

        this.btnBackup.Location = new Point(12, 308);
        this.btnBackup.Name = StringResolver.sen(-1292047656);
        this.btnBackup.Size = new Size(84, 30);
        this.btnBackup.TabIndex = 29;
        this.btnBackup.Text = StringResolver.sen(-1292031887);
        this.btnBackup.Click += new EventHandler(this.OnBackupClick);

        base.AutoScaleDimensions = new SizeF(6F, 13F);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(741, 352);
        base.Controls.Add(this.btnBackup);
        base.Controls.Add(this.txtCashierNo);
        base.Controls.Add(this.btnClose);
        base.Controls.Add(this.btnPrint);
        base.Controls.Add(this.btnPreview);
        base.Controls.Add(this.rtbReport);
        base.Controls.Add(this.btnReview);
        base.Controls.Add(this.txtEnding);
        base.Controls.Add(this.txtBalance);
        base.Controls.Add(this.txtSales);
        base.Controls.Add(this.txtBeginning);
        base.Controls.Add(this.btnAdjust);
        base.Controls.Add(this.lblSales);
        base.Controls.Add(this.txtTerminalNo);
        base.Controls.Add(this.btnCloseShift);
        base.Controls.Add(this.btnCashFund);
        base.Controls.Add(this.lblBalance);
        base.Controls.Add(this.lblEnding);
        base.Controls.Add(this.lblBeginning);
        base.Controls.Add(this.lblCashierName);
        base.Controls.Add(this.txtCashierName);
        base.Controls.Add(this.lblTerminalNo);
        base.Controls.Add(this.lblStartDate);
        base.Controls.Add(this.lblUserId);
        base.Controls.Add(this.txtUserId);
        base.Controls.Add(this.dateStart);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = ((Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringResolver.sen(-1292108060);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292705145);
        this.Load += new EventHandler(this.OnFormLoad);
        this.KeyDown += new KeyEventHandler(this.OnFormKeyDown);
        ((ISupportInitialize)(this.txtUserId.Properties)).EndInit();
        ((ISupportInitialize)(this.txtCashierName.Properties)).EndInit();
        ((ISupportInitialize)(this.txtTerminalNo.Properties)).EndInit();
        ((ISupportInitialize)(this.txtBeginning.Properties)).EndInit();
        ((ISupportInitialize)(this.txtSales.Properties)).EndInit();
        ((ISupportInitialize)(this.txtBalance.Properties)).EndInit();
        ((ISupportInitialize)(this.txtEnding.Properties)).EndInit();
        ((ISupportInitialize)(this.txtCashierNo.Properties)).EndInit();
        ((ISupportInitialize)(this.dateStart.Properties.VistaTimeProperties)).EndInit();
        ((ISupportInitialize)(this.dateStart.Properties)).EndInit();
        base.ResumeLayout(false);
    }
}
