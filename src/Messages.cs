using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The message and hint codes that the forms show (status-bar hints, column errors, message boxes)
/// and the small line helpers the forms share: net amounts after discounts, the closed-period check
/// and the removal of a line's linked rows. Each code is the member's own name; a code named twice
/// (CommandVap and vap, HintDate and DateHint...) is one code under an alias.
/// </summary>
internal static partial class Messages
{
    public const string AccountView = nameof(AccountView);
    public const string AddNewRowFirst = nameof(AddNewRowFirst);
    public const string AdjustView = nameof(AdjustView);
    public const string BankForm = nameof(BankForm);
    public const string BudgetView = nameof(BudgetView);
    public const string ButtonHint = nameof(ButtonHint);
    public const string CannotChangeItem = nameof(CannotChangeItem);
    public const string CategoryHint = nameof(CategoryHint);
    public const string Closed = nameof(Closed);
    public const string ClosedHint = nameof(ClosedHint);
    public const string ClosingHint = nameof(ClosingHint);
    public const string CodeInAnotherRow = nameof(CodeInAnotherRow);
    public const string CommandCHint = nameof(CommandCHint);
    public const string CommandDHint = nameof(CommandDHint);
    public const string CommandFHint = nameof(CommandFHint);
    public const string CommandGHint = nameof(CommandGHint);
    public const string CommandHHint = nameof(CommandHHint);
    public const string CommandIHint = nameof(CommandIHint);
    public const string CommandJHint = nameof(CommandJHint);
    public const string CommandKHint = nameof(CommandKHint);
    public const string CommandLHint = nameof(CommandLHint);
    public const string CommandMHint = nameof(CommandMHint);
    public const string CommandNHint = nameof(CommandNHint);
    public const string CommandOHint = nameof(CommandOHint);
    public const string CommandPHint = nameof(CommandPHint);
    public const string CommandQHint = nameof(CommandQHint);
    public const string CommandRHint = nameof(CommandRHint);
    public const string CommandSHint = nameof(CommandSHint);
    public const string CommandTHint = nameof(CommandTHint);
    public const string CommandUHint = nameof(CommandUHint);
    public const string CommandVHint = nameof(CommandVHint);
    public const string CommandWHint = nameof(CommandWHint);
    public const string CommandXHint = nameof(CommandXHint);
    public const string CostWarning = nameof(CostWarning);
    public const string CountView = nameof(CountView);
    public const string CreditView = nameof(CreditView);
    public const string CustomerHint = nameof(CustomerHint);
    public const string DateHint = nameof(DateHint);
    public const string DebitView = nameof(DebitView);
    public const string DescriptionHint = nameof(DescriptionHint);
    public const string DispatchView = nameof(DispatchView);
    public const string DocumentLocked = nameof(DocumentLocked);
    public const string DuplicateCode = nameof(DuplicateCode);
    public const string EighthActionHint = nameof(EighthActionHint);
    public const string EleventhActionHint = nameof(EleventhActionHint);
    public const string FifthActionHint = nameof(FifthActionHint);
    public const string FirstActionHint = nameof(FirstActionHint);
    public const string FormClosed = nameof(FormClosed);
    public const string FormStatus = nameof(FormStatus);
    public const string FourthActionHint = nameof(FourthActionHint);
    public const string GridHint = nameof(GridHint);
    public const string gsMKTab = nameof(gsMKTab);
    public const string HeaderHint = nameof(HeaderHint);
    public const string Help = nameof(Help);
    public const string HintAccount = nameof(HintAccount);
    public const string HintAmount = nameof(HintAmount);
    public const string HintBalance = nameof(HintBalance);
    public const string HintCode = nameof(HintCode);
    public const string HintCurrency = nameof(HintCurrency);
    public const string HintDays = nameof(HintDays);
    public const string HintDiscount = nameof(HintDiscount);
    public const string HintDocumentCode = nameof(HintDocumentCode);
    public const string HintDocumentDate = nameof(HintDocumentDate);
    public const string HintDueDate = nameof(HintDueDate);
    public const string HintField = nameof(HintField);
    public const string HintFreight = nameof(HintFreight);
    public const string HintNotes = nameof(HintNotes);
    public const string HintPaid = nameof(HintPaid);
    public const string HintPayment = nameof(HintPayment);
    public const string HintRowAction = nameof(HintRowAction);
    public const string HintTax = nameof(HintTax);
    public const string HintTotal = nameof(HintTotal);
    public const string InputMode = nameof(InputMode);
    public const string InvalidCode = nameof(InvalidCode);
    public const string InvalidItem = nameof(InvalidItem);
    public const string InvoiceView = nameof(InvoiceView);
    public const string ItemNotFound = nameof(ItemNotFound);
    public const string JournalView = nameof(JournalView);
    public const string KeyPreviewOffHint = nameof(KeyPreviewOffHint);
    public const string LedgerView = nameof(LedgerView);
    public const string NewRowRequired = nameof(NewRowRequired);
    public const string NinthActionHint = nameof(NinthActionHint);
    public const string NoteHint = nameof(NoteHint);
    public const string NotFound = nameof(NotFound);
    public const string NumberHint = nameof(NumberHint);
    public const string OrderView = nameof(OrderView);
    public const string OwnerHint = nameof(OwnerHint);
    public const string PaymentView = nameof(PaymentView);
    public const string PriceHint = nameof(PriceHint);
    public const string PriceView = nameof(PriceView);
    public const string PrintHint = nameof(PrintHint);
    public const string QuantityHint = nameof(QuantityHint);
    public const string RateHint = nameof(RateHint);
    public const string Ready = nameof(Ready);
    public const string ReceiptView = nameof(ReceiptView);
    public const string ReferenceHint = nameof(ReferenceHint);
    public const string RegionView = nameof(RegionView);
    public const string RemarkHint = nameof(RemarkHint);
    public const string ReportView = nameof(ReportView);
    public const string ReturnView = nameof(ReturnView);
    public const string RowLocked = nameof(RowLocked);
    public const string RowNotNew = nameof(RowNotNew);
    public const string RowNotReady = nameof(RowNotReady);
    public const string Saved = nameof(Saved);
    public const string SecondActionHint = nameof(SecondActionHint);
    public const string SeventhActionHint = nameof(SeventhActionHint);
    public const string ShortcutHelp = nameof(ShortcutHelp);
    public const string SixthActionHint = nameof(SixthActionHint);
    public const string StageHint = nameof(StageHint);
    public const string StatusDefault = nameof(StatusDefault);
    public const string StatusDeleted = nameof(StatusDeleted);
    public const string StatusGridEdit = nameof(StatusGridEdit);
    public const string StatusHint = nameof(StatusHint);
    public const string StockView = nameof(StockView);
    public const string SupplierView = nameof(SupplierView);
    public const string TenthActionHint = nameof(TenthActionHint);
    public const string ThirdActionHint = nameof(ThirdActionHint);
    public const string TransferView = nameof(TransferView);
    public const string TwelfthActionHint = nameof(TwelfthActionHint);
    public const string UnitHint = nameof(UnitHint);
    public const string UseNewRow = nameof(UseNewRow);
    public const string uys = nameof(uys);
    public const string uyu = nameof(uyu);
    public const string uyv = nameof(uyv);
    public const string uyw = nameof(uyw);
    public const string uyx = nameof(uyx);
    public const string uyy = nameof(uyy);
    public const string uyz = nameof(uyz);
    public const string uzh = nameof(uzh);
    public const string uzj = nameof(uzj);
    public const string uzk = nameof(uzk);
    public const string uzl = nameof(uzl);
    public const string uzm = nameof(uzm);
    public const string uzn = nameof(uzn);
    public const string uzo = nameof(uzo);
    public const string uzp = nameof(uzp);
    public const string uzq = nameof(uzq);
    public const string uzr = nameof(uzr);
    public const string uzs = nameof(uzs);
    public const string uzt = nameof(uzt);
    public const string uzu = nameof(uzu);
    public const string uzv = nameof(uzv);
    public const string uzw = nameof(uzw);
    public const string uzx = nameof(uzx);
    public const string uzy = nameof(uzy);
    public const string uzz = nameof(uzz);
    public const string vaa = nameof(vaa);
    public const string vae = nameof(vae);
    public const string vaf = nameof(vaf);
    public const string vag = nameof(vag);
    public const string vah = nameof(vah);
    public const string vai = nameof(vai);
    public const string vaj = nameof(vaj);
    public const string vak = nameof(vak);
    public const string val = nameof(val);
    public const string vam = nameof(vam);
    public const string van = nameof(van);
    public const string vao = nameof(vao);
    public const string vap = nameof(vap);
    public const string vat = nameof(vat);
    public const string vau = nameof(vau);
    public const string vav = nameof(vav);
    public const string vaw = nameof(vaw);
    public const string vax = nameof(vax);
    public const string vay = nameof(vay);
    public const string vaz = nameof(vaz);
    public const string vba = nameof(vba);
    public const string vbb = nameof(vbb);
    public const string vbc = nameof(vbc);
    public const string YearHint = nameof(YearHint);
    public const string ZoneView = nameof(ZoneView);
    public const string CommandUzl = uzl;
    public const string CommandUzm = uzm;
    public const string CommandUzn = uzn;
    public const string CommandUzp = uzp;
    public const string CommandUzq = uzq;
    public const string CommandUzr = uzr;
    public const string CommandUzs = uzs;
    public const string CommandUzt = uzt;
    public const string CommandUzu = uzu;
    public const string CommandUzx = uzx;
    public const string CommandVaf = vaf;
    public const string CommandVag = vag;
    public const string CommandVah = vah;
    public const string CommandVai = vai;
    public const string CommandVaj = vaj;
    public const string CommandVak = vak;
    public const string CommandVal = val;
    public const string CommandVam = vam;
    public const string CommandVan = van;
    public const string CommandVao = vao;
    public const string CommandVap = vap;
    public const string HintButton = ButtonHint;
    public const string HintCustomer = CustomerHint;
    public const string HintDate = DateHint;
    public const string HintGrid = GridHint;
    public const string HintNote = NoteHint;
    public const string HintNumber = NumberHint;
    public const string HintRate = RateHint;
    public const string HintReference = ReferenceHint;
    public const string RecordSaved = Saved;
    public const string SaveCompleted = Saved;
    public const string SavedStatus = Saved;
    public const string StatusReady = Ready;
    public const string StatusSaved = Saved;
    public const string Van = van;

    // The columns of the forms' line tables: a row's id, the line a detail row belongs to, the line a
    // component line belongs to, and a line's quantity and unit.
    static string RowIdColumn => StringResolver.Get(-1292813052);
    static string LinkColumn => StringResolver.Get(-1292234194);
    static string ParentColumn => StringResolver.Get(-1292233167);
    static string QuantityColumn => StringResolver.Get(-1292803198);
    static string UnitColumn => StringResolver.Get(-1292763996);

    const string ClosedPeriod = nameof(ClosedPeriod);
    const string InvalidDate = nameof(InvalidDate);

    /// <summary>
    /// A unit price after its four discounts, each a percentage taken from what the one before it
    /// left, rounded to AppSettings.DecimalPlaces. The quantity does not enter the price.
    /// </summary>
    public static decimal CalculateCost(decimal quantity, decimal price, decimal discount1, decimal discount2, decimal discount3, decimal discount4)
    {
        return Math.Round(NetPrice(price, discount1, discount2, discount3, discount4), AppSettings.DecimalPlaces);
    }

    /// <summary>A line's amount: quantity times the unit price after its four discounts, rounded to AppSettings.DecimalPlaces.</summary>
    public static decimal CalculateNet(decimal quantity, decimal price, decimal discount1, decimal discount2, decimal discount3, decimal discount4)
    {
        return Math.Round(quantity * NetPrice(price, discount1, discount2, discount3, discount4), AppSettings.DecimalPlaces);
    }

    static decimal NetPrice(decimal price, params decimal[] discounts)
    {
        return discounts.Aggregate(price, (net, discount) => net - net * discount / 100m);
    }

    /// <summary>
    /// Whether a document may be dated <paramref name="date"/>: not when the date is empty, nor when it
    /// falls in a closed period: before the first day of the working period (AppSettings.PeriodYear and
    /// PeriodMonth), or up to the end of a period the books were closed for (ComboBinder). The refusal
    /// comes back in <paramref name="message"/> as its code and the date the books are closed up to,
    /// and is shown in a message box when <paramref name="show"/> is set.
    /// </summary>
    public static bool CheckPeriod(DateTime date, bool show, out string message)
    {
        message = string.Empty;
        DateTime periodStart = new DateTime(AppSettings.PeriodYear, AppSettings.PeriodMonth, 1);
        if (date == DateTime.MinValue)
        {
            message = InvalidDate;
        }
        else
        {
            string closedUntil = date.Date < periodStart
                ? periodStart.AddDays(-1).ToShortDateString()
                : new ComboBinder(AppContext.Connection).GetPeriodNotice(date);
            if (closedUntil.Length > 0)
            {
                message = ClosedPeriod + " " + closedUntil;
            }
        }
        if (message.Length > 0 && show)
        {
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        return message.Length == 0;
    }
    public static bool ValidatePeriod(DateTime date, bool show, out string message) => CheckPeriod(date, show, out message);
    public static bool ValidateDate(DateTime date, bool show, out string message) => CheckPeriod(date, show, out message);
    public static bool CheckPostingDate(DateTime date, bool show, out string message) => CheckPeriod(date, show, out message);
    public static bool CheckTransactionDate(DateTime date, bool show, out string message) => CheckPeriod(date, show, out message);

    /// <summary>Removes the rows of <paramref name="table"/> whose <paramref name="column"/> holds <paramref name="key"/>; a table without that column keeps its rows.</summary>
    public static void DeleteByKey(DataTable table, string key, string column)
    {
        if (table == null || !table.Columns.Contains(column))
        {
            return;
        }
        foreach (DataRow row in table.Select().Where(r => Convert.ToString(r[column]) == key))
        {
            table.Rows.Remove(row);
        }
    }

    /// <summary>Removes the detail rows (serials, stock rows...) that belong to the line <paramref name="lineId"/>.</summary>
    public static void RemoveRows(DataTable table, string lineId) => DeleteByKey(table, lineId, LinkColumn);
    public static void RemoveRow(DataTable table, string lineId) => RemoveRows(table, lineId);
    public static void RemoveEntry(DataTable table, string lineId) => RemoveRows(table, lineId);
    public static void RemoveByKey(DataTable table, string lineId) => RemoveRows(table, lineId);
    public static void RemoveDetails(DataTable table, string lineId) => RemoveRows(table, lineId);
    public static void RemoveSerials(DataTable table, string lineId) => RemoveRows(table, lineId);

    /// <summary>Removes the component lines of the line <paramref name="lineId"/>.</summary>
    public static void RemoveLines(DataTable lines, string lineId) => DeleteByKey(lines, lineId, ParentColumn);

    /// <summary>Removes the detail rows of each component line of the line <paramref name="lineId"/>.</summary>
    public static void RemoveLinkedRows(DataTable details, DataTable lines, string lineId)
    {
        if (lines == null || !lines.Columns.Contains(ParentColumn))
        {
            return;
        }
        foreach (DataRow line in lines.Select().Where(r => Convert.ToString(r[ParentColumn]) == lineId))
        {
            RemoveRows(details, Convert.ToString(line[RowIdColumn]));
        }
    }

    /// <summary>
    /// Reads the quantity and unit of the line <paramref name="lineId"/> in <paramref name="lines"/>; when
    /// no line has that id both keep what they held.
    /// </summary>
    public static void vbe(DataTable lines, string lineId, ref decimal quantity, ref string unit)
    {
        DataRow line = lines.Select().FirstOrDefault(r => Convert.ToString(r[RowIdColumn]) == lineId);
        if (line != null)
        {
            quantity = line[QuantityColumn] == DBNull.Value ? 0m : Convert.ToDecimal(line[QuantityColumn]);
            unit = Convert.ToString(line[UnitColumn]);
        }
    }

    /// <summary>
    /// Readies a report table: every column allows empty values, and an empty cell takes its column's
    /// blank value (empty text, zero, or for a date column no value), so the report prints no "null".
    /// </summary>
    public static void DataTable_SetColumnsDefaultSettings(DataTable table)
    {
        foreach (DataColumn column in table.Columns)
        {
            column.AllowDBNull = true;
            column.DefaultValue = Blank(column.DataType);
        }
        foreach (DataRow row in table.Rows)
        {
            foreach (DataColumn column in table.Columns)
            {
                if (row.IsNull(column) && !column.ReadOnly)
                {
                    row[column] = column.DefaultValue;
                }
            }
        }
    }

    static object Blank(Type type)
    {
        if (type == typeof(string))
        {
            return string.Empty;
        }
        if (type.IsPrimitive || type == typeof(decimal))
        {
            return Convert.ChangeType(0, type);
        }
        return DBNull.Value;
    }

    // ---- code lists (table code_list): payment kinds, document types and detail kinds ----

    const string PaymentList = "payment";
    const string TypeList = "type";
    const string DetailList = "detail";

    /// <summary>
    /// The other side of a list entry: the name of a code (<paramref name="byName"/> false) or the code
    /// of a name. A value the list does not hold comes back as it is, so a code already stored stays.
    /// </summary>
    static string Look(string list, string value, bool byName)
    {
        DataAccess access = new DataAccess(AppContext.Connection);
        access.SetQuery(byName ? "SELECT code AS found FROM code_list WHERE list = @list AND name = @value"
                               : "SELECT name AS found FROM code_list WHERE list = @list AND code = @value");
        access.AddParameter("list", list);
        access.AddParameter("value", value ?? string.Empty);
        DataTable rows = null;
        return access.Fill(string.Empty, ref rows, true) > 0 || rows.Rows.Count == 0 ? value : Convert.ToString(rows.Rows[0]["found"]);
    }

    /// <summary>The code of a payment kind shown by its name.</summary>
    public static string ToPaymentCode(string name) => Look(PaymentList, name, true);

    /// <summary>The name a payment kind's code is shown by.</summary>
    public static string ToPaymentName(string code) => Look(PaymentList, code, false);

    /// <summary>The code of a document type shown by its name.</summary>
    public static string ToCode(string name) => Look(TypeList, name, true);

    /// <summary>The name a document type's code is shown by.</summary>
    public static string Translate(string code) => Look(TypeList, code, false);

    /// <summary>The name a detail line's kind is shown by, and the kind of a name shown.</summary>
    public static string vbs(string code) => Look(DetailList, code, false);
    public static string vbt(string name) => Look(DetailList, name, true);

    /// <summary>The currency when its amounts are converted (it has a rate other than 1 stored); empty for the home currency.</summary>
    public static string vbu(string currency)
    {
        return Rate(currency) == 1m ? string.Empty : currency;
    }

    /// <summary>An amount in the currency, converted at its stored rate.</summary>
    public static decimal vbe(string currency, decimal amount)
    {
        return amount * Rate(currency);
    }

    static decimal Rate(string currency) => new ComboBinder(AppContext.Connection).GetRate(currency ?? string.Empty);

    // ---- pick lists and buttons ----

    const string MarkHint = nameof(MarkHint);

    /// <summary>Lists the names of a code list, in their order, as the items of a combo.</summary>
    static void Fill(ComboBoxItemCollection items, string list)
    {
        DataAccess access = new DataAccess(AppContext.Connection);
        access.SetQuery("SELECT name FROM code_list WHERE list = @list ORDER BY position, code");
        access.AddParameter("list", list);
        DataTable rows = null;
        items.Clear();
        if (access.Fill(string.Empty, ref rows, true) == 0)
        {
            foreach (DataRow row in rows.Rows)
            {
                items.Add(Convert.ToString(row["name"]));
            }
        }
    }

    /// <summary>Offers the payment kinds in the combo and shows <paramref name="selected"/> in it.</summary>
    public static void FillPaymentTypes(ComboBoxEdit combo, string selected)
    {
        Fill(combo.Properties.Items, PaymentList);
        combo.EditValue = selected;
    }

    /// <summary>Offers the document types in a combo, or in a grid column's combo.</summary>
    public static void vbh(ComboBoxEdit combo) => Fill(combo.Properties.Items, TypeList);
    public static void vbh(RepositoryItemComboBox combo) => Fill(combo.Items, TypeList);
    public static void vbe(ComboBoxEdit combo) => vbh(combo);
    public static void LoadStatusItems(RepositoryItemComboBox combo) => vbh(combo);

    /// <summary>Gives a list's mark button its hint.</summary>
    public static void SetMarkHint(DropDownButton button)
    {
        button.ToolTip = MarkHint;
    }

    public static void ApplyMarkMenu(DropDownButton button) => SetMarkHint(button);

    /// <summary>The hints of the value editors that the forms open (tax, phone, unit, payment, region).</summary>
    public static string vbe() => nameof(vbe);
    public static string UnitPrompt() => nameof(UnitPrompt);
    public static string PaymentHint() => nameof(PaymentHint);
    public static string RegionHint() => nameof(RegionHint);
}
