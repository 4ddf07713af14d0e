using System;

/// <summary>
/// The audit trail: each Write puts one row into the audit_log table, naming what was done (the
/// module and the action), to which record, by which user, on which station, when and with which
/// program. The forms call it with 11 to 15 values in three shapes; the names SaveLog,
/// sbInsertLogUpdateDataBase and as_insertLogPengguna are the same call.
/// </summary>
internal static class AuditLog
{
    /// <summary>What was done to the record.</summary>
    public enum AuditSource
    {
        Add, AddData, Added, Created, Insert, New, Save, Tambah,
        Edit, EditData, Modify, Modified, Update,
        Delete, Deleted, hapus,
        Application, Client, Desktop, Document, Form, Inventory, LOCAL, Local, Machine, Master, System, Transaction,
        Yok, aow, cda
    }

    /// <summary>The part of the program where it was done (document kinds and their operations).</summary>
    public enum AuditAction
    {
        Save, Edit, Modify, Update, UPDATE, Delete, Cancel, Confirm, ApprovedConfirm,
        Document, Invoice, InvoicePayment, JournalEntry, Purchase, DeletePurchaseReturn, DeleteSalesReturn,
        DeleteSettlement, StockCount, Transaction, Passport, Faturalar, invontari, kdt
    }

    /// <summary>The part of the program where it was done (master data windows).</summary>
    public enum TelemetryEvent
    {
        Bank, Catalog, Convert, Customer, DataLog, Delete, Edit, LookupEntry, Operation, Penjualan,
        PosModal, ProductGroup, RecordDeleted, SimpleEntry, TTHDR, TransactionHeader, aox
    }

    /// <summary>The part of the program where it was done (journal transactions).</summary>
    public enum AuditSource2
    {
        Transaction
    }

    /// <summary>The part of the program where it was done (printed and published slips).</summary>
    public enum AuditKind
    {
        Print, Publish
    }

    /// <summary>The part of the program where it was done (master data).</summary>
    public enum AuditModule
    {
        MasterData
    }

    /// <summary>
    /// Writes one audit row: <paramref name="module"/> and <paramref name="action"/> say what was
    /// done, <paramref name="subject"/> to <paramref name="detail"/> which record, then the user's
    /// id, the account or terminal of the settings, the station (computer name or address), the
    /// place (branch or database), the time, the program and its version, and a note (the
    /// authorization's reason). A row that cannot be written leaves the error in the status text.
    /// </summary>
    public static void Write(Enum module, string subject, string description, string reference, string documentNo, string detail, Enum action,
        string userId, string account, string station, string place, DateTime at, string program, string version, string note)
    {
        string[] columns = { "logged_at", "module", "action", "subject", "description", "reference", "document_no", "detail",
            "user_id", "account", "station", "place", "program", "version", "note" };
        object[] values = { at, module.ToString(), action.ToString(), subject, description, reference, documentNo, detail,
            userId, account, station, place, program, version, note };
        DataAccess insert = new DataAccess(AppContext.Connection);
        insert.BeginCommand(DataAccess.CommandKind.Insert, "audit_log");
        for (int i = 0; i < columns.Length; i++)
        {
            insert.AddParameter(columns[i], values[i] ?? DBNull.Value);
        }
        string error;
        if (insert.Execute(true, out error) != 0)
        {
            DataHelper.SetStatus(error);
        }
    }

    /// <summary>Writes a row for a record named by its key (the 11 and 12 value shape).</summary>
    public static void Write(Enum module, string subject, string description, Enum action,
        string userId, string account, string station, string place, DateTime at, string program, string version, string note = null)
    {
        Write(module, subject, description, null, null, null, action, userId, account, station, place, at, program, version, note);
    }

    /// <summary>Writes a row for a document named by its kind, reference and number (the 13 and 14 value shape).</summary>
    public static void Write(Enum module, string subject, string description, string reference, string documentNo, Enum action,
        string userId, string account, string station, string place, DateTime at, string program, string version, string note = null)
    {
        Write(module, subject, description, reference, documentNo, null, action, userId, account, station, place, at, program, version, note);
    }
    public static void SaveLog(Enum module, string subject, string description, Enum action, string userId, string account, string station, string place, DateTime at, string program, string version, string note = null) { Write(module, subject, description, action, userId, account, station, place, at, program, version, note); }
    public static void sbInsertLogUpdateDataBase(Enum module, string subject, string description, Enum action, string userId, string account, string station, string place, DateTime at, string program, string version, string note = null) { Write(module, subject, description, action, userId, account, station, place, at, program, version, note); }
    public static void as_insertLogPengguna(Enum module, string subject, string description, Enum action, string userId, string account, string station, string place, DateTime at, string program, string version, string note = null) { Write(module, subject, description, action, userId, account, station, place, at, program, version, note); }
}
