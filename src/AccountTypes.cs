using System;
using System.Linq;

/// <summary>
/// The document-type (and role) codes that the forms open each other with, compare and write into
/// their queries, with the helpers that turn a code into query text, a name, an option key or a
/// view mode. Each code is the member's own name, but for the second names of one type, which
/// take the first name's value.
/// </summary>
internal static class AccountTypes
{
    public const string Administrator = nameof(Administrator);
    public const string Alis = nameof(Alis);
    public const string Assembly = nameof(Assembly);
    public const string BankAdvance = nameof(BankAdvance);
    public const string BankPayment = nameof(BankPayment);
    public const string BankReceipt = nameof(BankReceipt);
    public const string CashAdvance = nameof(CashAdvance);
    public const string CashPayment = nameof(CashPayment);
    public const string CashReceipt = nameof(CashReceipt);
    public const string CashReturn = nameof(CashReturn);
    public const string CashSale = nameof(CashSale);
    public const string Consignment = nameof(Consignment);
    public const string Correction = nameof(Correction);
    public const string CreditReturn = nameof(CreditReturn);
    public const string CreditSale = nameof(CreditSale);
    public const string Disassembly = nameof(Disassembly);
    public const string Iade = nameof(Iade);
    public const string Issue = nameof(Issue);
    public const string IssueReturn = nameof(IssueReturn);
    public const string KDVSatis = nameof(KDVSatis);
    public const string Manager = nameof(Manager);
    public const string Payment = nameof(Payment);
    public const string Primary = nameof(Primary);
    public const string Purchase = nameof(Purchase);
    /// <summary>The order list's name of the purchase document (it pairs it with PurchaseReturn as the editor pairs Purchase).</summary>
    public const string PurchaseOrder = Purchase;
    public const string PurchaseReturn = nameof(PurchaseReturn);
    public const string PurchaseType = nameof(PurchaseType);
    public const string Receipt = nameof(Receipt);
    public const string ReceiptDocument = nameof(ReceiptDocument);
    public const string ReceiptReturn = nameof(ReceiptReturn);
    public const string ReturnType = nameof(ReturnType);
    public const string Sales = nameof(Sales);
    /// <summary>The order list's name of the sales document (paired with SalesReturn, as Sales is).</summary>
    public const string SalesOrder = Sales;
    public const string SalesReturn = nameof(SalesReturn);
    public const string Satis = nameof(Satis);
    public const string Secondary = nameof(Secondary);
    public const string Standard = nameof(Standard);
    public const string StockIn = nameof(StockIn);
    public const string StockOut = nameof(StockOut);
    public const string Usage = nameof(Usage);
    public const string accj = nameof(accj);
    public const string acck = nameof(acck);
    public const string accl = nameof(accl);
    public const string accm = nameof(accm);
    /// <summary>The other dialect's names of the sales and sales-return documents (accn, acco) and of the
    /// purchase and purchase-return documents (acct, accu): the same types as Sales, SalesReturn,
    /// Purchase and PurchaseReturn, which the same forms' other pieces compare with.</summary>
    public const string accn = Sales;
    public const string acco = SalesReturn;
    public const string acct = Purchase;
    public const string accu = PurchaseReturn;
    public const string accv = nameof(accv);
    public const string accx = nameof(accx);
    public const string accy = nameof(accy);
    public const string accz = nameof(accz);
    public const string acda = nameof(acda);
    public const string acdh = nameof(acdh);
    public const string acdj = nameof(acdj);
    public const string acdk = nameof(acdk);
    public const string acdl = nameof(acdl);
    public const string acdm = nameof(acdm);
    public const string acdn = nameof(acdn);
    public const string acdo = nameof(acdo);
    public const string acdp = nameof(acdp);
    public const string acdq = nameof(acdq);
    public const string acdr = nameof(acdr);
    public const string acee = nameof(acee);
    public const string acef = nameof(acef);
    public const string aceg = nameof(aceg);
    public const string aceh = nameof(aceh);
    public const string acek = nameof(acek);
    public const string acel = nameof(acel);
    public const string acem = nameof(acem);
    public const string acen = nameof(acen);
    public const string aceq = nameof(aceq);
    public const string acer = nameof(acer);
    public const string acey = nameof(acey);

    static readonly string[] purchaseTypes = { Alis, Purchase, PurchaseOrder, PurchaseReturn, PurchaseType };
    static readonly string[] salesTypes = { Satis, KDVSatis, Sales, SalesOrder, SalesReturn, CashSale, CreditSale, CashReturn, CreditReturn };
    static readonly string[] stockTypes = { StockIn, StockOut, Assembly, Disassembly, Issue, IssueReturn, Receipt, ReceiptReturn, Usage, Correction };

    /// <summary>The code as a quoted SQL literal (a quote inside it doubled), for the IN lists of the given queries.</summary>
    public static string acfa(string code)
    {
        return "'" + (code ?? string.Empty).Replace("'", "''") + "'";
    }

    public static string Format(string code) => acfa(code);

    /// <summary>A type's name, which names its tables: the code itself.</summary>
    public static string GetName(string code) => code;

    /// <summary>The key of the option that holds a type's default account.</summary>
    public static string acez(string code) => "account." + code;

    /// <summary>
    /// The view a type's documents belong to: Purchase or Sales for the two trading sides, Item for
    /// stock movements, and View for the rest (payments, receipts of money, journals), which carry
    /// no quantities.
    /// </summary>
    public static string GetMode(string code)
    {
        if (purchaseTypes.Contains(code))
        {
            return ViewModes.Purchase;
        }
        if (salesTypes.Contains(code))
        {
            return ViewModes.Sales;
        }
        return stockTypes.Contains(code) ? ViewModes.Item : ViewModes.View;
    }
}
