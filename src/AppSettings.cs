using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Reflection;

/// <summary>
/// The program's settings: the options read from the config file's appSettings when the program
/// starts (<see cref="Load()"/>, one key per settable property, named after it), and the session
/// values that the sign-in sets (user, branch, station, access mode). Each property starts with a
/// plain default, so a key that the config file leaves out keeps it. The pieces of the code read
/// several settings under other names; those names are the one-line aliases below each setting.
/// </summary>
internal static class AppSettings
{
    /// <summary>
    /// The costing and stock-posting modes that the forms compare the settings with. Names that
    /// the pieces use for the same mode are aliases of it (Immediate posts at once like Perpetual,
    /// Deferred queues like Periodic; Primary, Yok and Default are FIFO, Secondary and Var the
    /// average method). Perpetual is 0, the stock mode that the pieces test as "(int) == 0".
    /// </summary>
    public enum CalculationMode
    {
        Perpetual = 0,
        Periodic,
        Fifo,
        Average,
        Standard,
        Batch,
        Detailed,
        Extended,
        Alternate,
        Server,
        Local,
        Locked,
        Serial,
        Immediate = Perpetual,
        Deferred = Periodic,
        Primary = Fifo,
        Yok = Fifo,
        Default = Fifo,
        Secondary = Average,
        Var = Average,
        ByBatch = Batch
    }

    /// <summary>
    /// The session's access mode: what kind of station this is and what its user may do. The
    /// sign-in sets it; the forms compare it to show, hide or refuse actions. It is also the
    /// global AccessMode (see AccessMode.cs).
    /// </summary>
    public enum AccessMode
    {
        Default,
        Standalone,
        Single,
        Joined,
        Server,
        Client,
        Terminal,
        Local,
        Synchronized,
        Workflow,
        Approval,
        RequireApproval,
        Supervised,
        Administrator,
        Admin,
        Owner,
        Developer,
        Manager,
        Supervisor,
        Cashier,
        Doctor,
        Own,
        All,
        Basic,
        Limited,
        Restricted,
        ReadOnly,
        ViewOnly,
        Viewer,
        Browse,
        Disabled,
        Off,
        Konter,
        Resto,
        Bistro,
        StationCeckerFullOutlet,
        StationCeckerShortOutlet,
        bearBullLite,
        addy,
        adeg,
        aif,
        aig,
        Restore,
        Import
    }

    /// <summary>How cost is taken for a line: average, standard, detailed or rounded.</summary>
    public enum CostBasis
    {
        Average,
        Standard,
        Detailed,
        Rounding
    }

    /// <summary>The kind of installation, which chooses the transfer texts: office, branch or outlet.</summary>
    public enum LanguageMode
    {
        inKantor,
        CABANG,
        KECABANG,
        OUTLET,
        BALIK,
        Alternate,
        unused
    }

    /// <summary>The installation kinds under the names one piece uses.</summary>
    public static class aia
    {
        public const LanguageMode inKantor = LanguageMode.inKantor;
        public const LanguageMode unused = LanguageMode.unused;
    }

    /// <summary>The access modes in which the database wizard restores or imports a database.</summary>
    public static class RunMode
    {
        public const AccessMode Restore = AccessMode.Restore;
        public const AccessMode Import = AccessMode.Import;
    }

    /// <summary>Reads the settings from the program's config file.</summary>
    public static void Load()
    {
        Load(ConfigurationManager.AppSettings);
    }

    /// <summary>
    /// Sets each settable property whose name is a key of <paramref name="values"/> from the key's
    /// text (invariant culture; enums by name, ignoring case), and the database values from the
    /// connection keys the start reads (DbHost, DbPort, DbName, DbUser, DbPassword): until the
    /// sign-in sets the session's user, UserName is the database user. A text that does not
    /// convert stops the start with a ConfigurationErrorsException naming the key.
    /// </summary>
    internal static void Load(NameValueCollection values)
    {
        foreach (PropertyInfo property in typeof(AppSettings).GetProperties(BindingFlags.Public | BindingFlags.Static))
        {
            string text = values[property.Name];
            if (text != null && property.CanWrite)
            {
                property.SetValue(null, ConvertSetting(property.Name, text, property.PropertyType));
            }
        }
        ServerName = values["DbHost"] ?? ServerName;
        Port = values["DbPort"] == null ? Port : (int)ConvertSetting("DbPort", values["DbPort"], typeof(int));
        DatabaseName = values["DbName"] ?? DatabaseName;
        UserName = values["DbUser"] ?? UserName;
        Password = values["DbPassword"] ?? Password;
    }

    static object ConvertSetting(string key, string text, Type type)
    {
        try
        {
            if (type.IsEnum)
            {
                return Enum.Parse(type, text.Trim(), true);
            }
            return System.Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
            throw new ConfigurationErrorsException("appSettings key '" + key + "': '" + text + "' is not a " + type.Name + ".", e);
        }
    }

    // == Session: set by the sign-in ==

    /// <summary>The signed-in user's name.</summary>
    public static string UserName { get; set; } = string.Empty;
    public static string CurrentUserName => UserName;
    public static string LoginName => UserName;

    /// <summary>The signed-in user's id.</summary>
    public static string UserId { get; set; } = string.Empty;
    public static string UserCode => UserId;

    /// <summary>The user id and password typed into the registration wizard.</summary>
    public static string LoginUser { get; set; } = string.Empty;
    public static string LoginPassword { get; set; } = string.Empty;

    /// <summary>The branch (office, store) the session works for.</summary>
    public static string BranchCode { get; set; } = string.Empty;
    public static string DefaultBranch => BranchCode;
    public static string OfficeCode => BranchCode;
    public static string StoreCode => BranchCode;
    public static string BranchId => BranchCode;

    /// <summary>This station's name; the machine name unless the sign-in or the config file sets another.</summary>
    public static string StationName { get; set; } = Environment.MachineName;
    public static string Workstation => StationName;
    public static string TerminalName => StationName;
    public static string TerminalId => StationName;
    public static string ComputerName => StationName;
    public static string gsPCName => StationName;
    public static string gsComputerID => StationName;

    /// <summary>The session's access mode.</summary>
    public static AccessMode CurrentAccessMode { get; set; } = AccessMode.Default;
    public static AccessMode Mode => CurrentAccessMode;
    public static AccessMode gliTypePOS => CurrentAccessMode;
    public static AccessMode ApprovalMode => CurrentAccessMode;
    public static AccessMode ConnectionMode => CurrentAccessMode;
    public static AccessMode AccountAccess => CurrentAccessMode;
    public static AccessMode Access => CurrentAccessMode;

    /// <summary>The company the documents are written for.</summary>
    public static string CompanyCode { get; set; } = string.Empty;

    /// <summary>The kind of installation (office, branch, outlet).</summary>
    public static LanguageMode ajta { get; set; } = LanguageMode.inKantor;

    // == Database ==

    public static string ServerName { get; set; } = "127.0.0.1";
    public static int Port { get; set; } = 5432;
    public static string DatabaseName { get; set; } = "app";
    public static string CurrentDatabase => DatabaseName;
    public static string Password { get; set; } = string.Empty;

    /// <summary>The prefix of the databases this program creates and recognises on a server.</summary>
    public static string DatabasePrefix { get; set; } = string.Empty;

    /// <summary>The file name of the backup the wizard restores, and the key it is written with.</summary>
    public static string BackupFileName { get; set; } = string.Empty;
    public static string BackupKey { get; set; } = string.Empty;

    // == Rounding, paging, periods ==

    /// <summary>Places to which prices and line amounts are rounded.</summary>
    public static int DecimalPlaces { get; set; } = 2;
    public static int AmountDecimals => DecimalPlaces;
    public static int PriceDecimals => DecimalPlaces;
    public static int DecimalDigits => DecimalPlaces;

    /// <summary>Places to which document totals are rounded.</summary>
    public static int TotalDecimals { get; set; } = 2;

    /// <summary>Places shown for quantities.</summary>
    public static int QuantityDecimals { get; set; } = 2;

    /// <summary>Rows per page of the paged lists.</summary>
    public static int PageSize { get; set; } = 50;

    /// <summary>The working period (year and month); dates before its first day are in a closed period.</summary>
    public static int PeriodYear { get; set; } = DateTime.Today.Year;
    public static int PeriodMonth { get; set; } = 1;

    /// <summary>The year and month the books were opened.</summary>
    public static int ajmb { get; set; } = DateTime.Today.Year;
    public static int ajmc { get; set; } = 1;

    /// <summary>Days to the due date when a party has no credit period.</summary>
    public static int ajlg { get; set; }

    // == Costing and stock ==

    /// <summary>The costing method.</summary>
    public static CalculationMode CostingMethod { get; set; } = CalculationMode.Fifo;
    public static CalculationMode CostingMode => CostingMethod;
    public static CalculationMode Calculation => CostingMethod;
    public static CalculationMode ActiveCalculationMode => CostingMethod;
    public static CalculationMode CurrentCalculationMode => CostingMethod;
    public static CalculationMode CostCalculation => CostingMethod;
    public static CalculationMode CalcMode => CostingMethod;

    /// <summary>Whether stock moves are posted with the document (Perpetual) or queued (Periodic).</summary>
    public static CalculationMode StockMode { get; set; } = CalculationMode.Perpetual;
    public static CalculationMode CostMode => StockMode;

    /// <summary>How a line's cost is taken.</summary>
    public static CostBasis CostBasisMode { get; set; } = CostBasis.Average;

    /// <summary>The option that exempts the average-cost checks; compared with option codes.</summary>
    public static string CostingOption { get; set; } = string.Empty;
    public static string BatchOption => CostingOption;

    /// <summary>The cost check on line prices; compared with option codes.</summary>
    public static string CostCheckMode { get; set; } = string.Empty;

    // == Prices, currency, tax ==

    /// <summary>The price level used while a document's prices are locked.</summary>
    public static string PriceLevel { get; set; } = string.Empty;
    public static string PricingMode => PriceLevel;
    public static string SizeMode => PriceLevel;
    public static string ServerVersion => PriceLevel;
    public static string PriceGroup => PriceLevel;

    /// <summary>The price option of the item kind that takes it.</summary>
    public static string PriceOption { get; set; } = string.Empty;

    /// <summary>The base currency; its rate field stays disabled.</summary>
    public static string BaseCurrency { get; set; } = string.Empty;
    public static string FixedRateType => BaseCurrency;
    public static string DefaultPriceType => BaseCurrency;
    public static string DefaultPriceLevel => BaseCurrency;

    /// <summary>Whether documents may carry other currencies than the base currency.</summary>
    public static bool MultiCurrency { get; set; }
    public static bool UseMultiCurrency => MultiCurrency;

    /// <summary>Whether the rate is looked up when a currency is chosen.</summary>
    public static bool UseRateLookup { get; set; }

    /// <summary>The rate and code used when a document has none of its own.</summary>
    public static decimal DefaultTaxRate { get; set; }
    public static decimal DefaultRate => DefaultTaxRate;
    public static decimal DefaultDiscountRate => DefaultTaxRate;
    public static decimal DefaultCommissionRate => DefaultTaxRate;
    public static string DefaultTaxCode { get; set; } = string.Empty;
    public static string DefaultTaxType => DefaultTaxCode;
    public static string DefaultCurrency => DefaultTaxCode;
    public static string DefaultRateUnit => DefaultTaxCode;
    public static string DefaultDiscountType => DefaultTaxCode;
    public static string DefaultCommissionCode => DefaultTaxCode;

    /// <summary>The rule that zeroes the tax or advance of a document paid by the matching method.</summary>
    public static string PaymentRule { get; set; } = string.Empty;
    public static string DiscountPolicy => PaymentRule;

    /// <summary>Whether the status rate is applied to a line.</summary>
    public static bool ApplyStatusRate { get; set; }

    /// <summary>Whether prices are filled in automatically.</summary>
    public static bool AutoPrice { get; set; }
    public static bool AutoPriceLookup { get; set; }

    // == Lines and entry ==

    /// <summary>Whether a change of customer reapplies the customer's defaults; compared with option codes.</summary>
    public static string ConfirmMode { get; set; } = string.Empty;
    public static string CustomerPriceMode => ConfirmMode;

    /// <summary>What a zero or negative quantity becomes; compared with option codes.</summary>
    public static string QuantityRule { get; set; } = string.Empty;
    public static string QuantityMode => QuantityRule;

    /// <summary>Whether lines are saved when the account changes; compared with option codes.</summary>
    public static string LineSaveMode { get; set; } = string.Empty;

    /// <summary>Whether the quantity resets after a scan; compared with option codes.</summary>
    public static string ajow { get; set; } = string.Empty;

    /// <summary>The quantity a line starts with.</summary>
    public static decimal ajox { get; set; } = 1m;

    /// <summary>Whether the search box opens with the item list; compared with option codes.</summary>
    public static string ItemLookupMode { get; set; } = string.Empty;
    public static string ActiveView => ItemLookupMode;

    /// <summary>Whether choosing a party also fills its default account or item.</summary>
    public static bool UseDefaultItem { get; set; }
    public static bool UseCustomerSupplier => UseDefaultItem;

    /// <summary>Whether returns post to a separate account.</summary>
    public static bool SeparateReturnAccount { get; set; }
    public static bool UseBranchAccount => SeparateReturnAccount;

    /// <summary>Whether items are grouped for posting.</summary>
    public static bool UseGroups { get; set; }

    /// <summary>Whether units are converted on a line.</summary>
    public static bool ConvertUnits { get; set; }
    public static bool UseUnitConversion => ConvertUnits;

    /// <summary>Whether the line time is stamped.</summary>
    public static bool StampLineTime { get; set; }

    /// <summary>Whether the default category is applied to a chosen item.</summary>
    public static bool ApplyDefaultCategory { get; set; }

    /// <summary>Whether records may be edited without the edit permission.</summary>
    public static bool FreeEdit { get; set; }

    /// <summary>The name whose absence is reported when an item is entered.</summary>
    public static string CurrentName { get; set; } = string.Empty;

    /// <summary>The default text of the journal search.</summary>
    public static string SearchText { get; set; } = string.Empty;

    /// <summary>Whether the large-total check runs, and whether a backup is taken only for a non-zero subtotal.</summary>
    public static bool ajtg { get; set; } = true;
    public static bool ajpi { get; set; }

    /// <summary>Whether a reprint needs approval when the document was printed before.</summary>
    public static bool ajpj { get; set; }

    // == Scanned codes ==

    /// <summary>Whether scanned codes are split into fields, the widths of the three fields, and the prefixes that mark them.</summary>
    public static bool ajsd { get; set; }
    public static string ajrx { get; set; } = "0";
    public static string ajry { get; set; } = "0";
    public static string ajrz { get; set; } = "0";
    public static string ajsa { get; set; } = string.Empty;
    public static string ajsb { get; set; } = string.Empty;
    public static string ajsc { get; set; } = string.Empty;

    // == Grids ==

    /// <summary>Visibility of the optional grid columns and panels.</summary>
    public static bool ShowPicture { get; set; }
    public static bool ShowRemark { get; set; }
    public static bool ShowUnitGroup { get; set; }
    public static bool ShowTax { get; set; }
    public static bool TrackUpdates { get; set; }
    public static bool ajqi { get; set; }
    public static bool ajri { get; set; }

    /// <summary>Whether the description, price, quantity, total and code columns take the focus.</summary>
    public static bool ajqb { get; set; }
    public static bool ajqc { get; set; }
    public static bool ajqd { get; set; }
    public static bool ajqe { get; set; }
    public static bool ajqf { get; set; }

    /// <summary>The columns the user hid in the record browser, comma-separated.</summary>
    public static string HiddenColumns { get; set; } = string.Empty;

    /// <summary>The format code and unit option of the line grids.</summary>
    public static string ajmf { get; set; } = string.Empty;
    public static string ajpl { get; set; } = string.Empty;

    // == Printing and reports ==

    /// <summary>Whether receipts are exported, and the export format.</summary>
    public static bool ExportReceipts { get; set; }
    public static string ReceiptFormat { get; set; } = string.Empty;

    /// <summary>The printer port of the slip printer.</summary>
    public static string ajop { get; set; } = string.Empty;

    /// <summary>The file extension of the report templates.</summary>
    public static string ajpn { get; set; } = string.Empty;

    /// <summary>Whether the monthly report may be previewed.</summary>
    public static bool ajmg { get; set; } = true;

    /// <summary>Whether report headers take the branch name, and the address, phone and tax rows, from these settings.</summary>
    public static bool NotTaxBranchName { get; set; }
    public static bool NotTaxBranch { get; set; }
    public static string BranchName { get; set; } = string.Empty;
    public static string BranchAddress1 { get; set; } = string.Empty;
    public static string BranchTel { get; set; } = string.Empty;
    public static string BranchTax { get; set; } = string.Empty;

    /// <summary>Whether a form checks its lines for mismatches before it closes.</summary>
    public static MismatchCheckMode MismatchCheck { get; set; } = MismatchCheckMode.Disabled;

    // == Menus and queries ==

    /// <summary>
    /// The captions a list's context menu passes back for add, edit and delete: the string-table
    /// entries that the other list windows compare the picked item with.
    /// </summary>
    public static string MenuAdd => StringResolver.Get(-1292807187);
    public static string MenuEdit => StringResolver.Get(-1292807181);
    public static string MenuDelete => StringResolver.Get(-1292807290);

    /// <summary>The permission key of the bank list.</summary>
    public static string BankMenuKey { get; set; } = nameof(BankMenuKey);

    /// <summary>The equality operator of a query condition, as the string table gives it to the other conditions.</summary>
    public static string OpEqual => StringResolver.Get(-1292828373);
}
