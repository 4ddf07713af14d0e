/*
 * Reads, writes and updates one stored value, with each query scoped by the constructor's
 * connection key and AppSettings.BranchCode. ReadValue returns the last matching row's text.
 * WriteValue runs a query with the new value and, if it yields rows, commits a batched delete.
 * DeleteValue executes an update at once, while BuildDeleteQuery appends the same update to a
 * caller's batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;

/// <summary>
/// Holds one stored setting scoped to the connection key passed in and to AppSettings.BranchCode; every
/// query below filters on both.
/// </summary>
internal sealed partial class CodeTracker
{
    /// <summary>
    /// Every database method starts by replacing this with a new DataAccess for the current user,
    /// so no query state carries over between calls.
    /// </summary>
    DataAccess dataAccess;
    DataHelper helper = new DataHelper();
    string connectionKey = string.Empty;

    public CodeTracker(string conn)
    {
        connectionKey = conn;
    }

    public string ReadValue()
    {
        string result = string.Empty;
        dataAccess = new DataAccess(AppContext.CurrentUser);

        dataAccess.SetQuery(StringResolver.sen(-1292124272));
        dataAccess.AddParameter(StringResolver.sen(-1292124344), (object)connectionKey);
        dataAccess.AddParameter(StringResolver.sen(-1292816155), (object)AppSettings.BranchCode);
        DataTable table = null;
        // A Fill result above zero is treated as failure and returns an empty string, as does a
        // null table.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
            return string.Empty;

        if (table == null)
            return string.Empty;

        // Each row overwrites result, so only the last row's column is returned. With no rows, the
        // empty string is returned.
        foreach (DataRow row in table.Rows)
        {
            result = DataHelper.ToText(row[StringResolver.sen(-1292124324)]);
        }
        // Trimming runs before the substring is removed, so any whitespace that the removal
        // exposes stays.
        result = result.Trim();
        result = result.Replace(StringResolver.sen(-1292827653), string.Empty);
        return result;
    }

    public void WriteValue(string value)
    {
        DataTable table;
        string sql = string.Empty;
        sql += StringResolver.sen(-1292124319);
        dataAccess = new DataAccess(AppContext.CurrentUser);
        dataAccess.SetQuery(sql);
        dataAccess.AddParameter(StringResolver.sen(-1292305048), (object)value);
        dataAccess.AddParameter(StringResolver.sen(-1292124535), (object)connectionKey);
        dataAccess.AddParameter(StringResolver.sen(-1292816155), (object)AppSettings.BranchCode);

        table = null;
        // A Fill result above zero, or a null table, ends the call with nothing written.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
            return;

        if (table == null)
            return;
        // The delete below is keyed only on connection key and branch, not on value.
        if (table.Rows.Count > 0)
        {
            string XMLResult = string.Empty;
            sql = StringResolver.sen(-1292124950);
            BatchWriter expobj = new BatchWriter();
            expobj.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292820105));
            expobj.SetSql(sql);
            expobj.AddValue(StringResolver.sen(-1292613711), (object)connectionKey);
            expobj.AddValue(StringResolver.sen(-1292813674), (object)AppSettings.BranchCode);
            // EndStatement must follow the conditions added above, before the batch is finalised through
            // Commit(out).
            expobj.EndStatement();
            expobj.Commit(out XMLResult);
        }
    }


    /// <summary>
    /// Applies the change immediately, matching on filter, connection key and AppSettings.BranchCode. The
    /// DataAccess is dropped afterwards.
    /// </summary>
    public void DeleteValue(string filter, string value)
    {
        dataAccess = new DataAccess(AppContext.CurrentUser);
        // Sets the column to value where that same column equals filter, so only rows still
        // holding filter change.
        dataAccess.BeginCommand(DataAccess.CommandKind.Update, StringResolver.sen(-1292613724));
        dataAccess.AddParameter(StringResolver.sen(-1292813033), (object)value);
        dataAccess.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)filter, StringResolver.sen(-1292878063));
        dataAccess.AddWhere(StringResolver.sen(-1292124647), StringResolver.sen(-1292828373), (object)connectionKey, StringResolver.sen(-1292878063));
        dataAccess.AddWhere(StringResolver.sen(-1292813674), StringResolver.sen(-1292828373), (object)AppSettings.BranchCode, string.Empty);
        dataAccess.ExecuteCommand();
        dataAccess = null;
    }

    public void BuildDeleteQuery(string filter, string value, ref BatchWriter expobj)
    {
        // Mirrors DeleteValue but only records the statement in expobj. Nothing runs until the
        // caller commits the batch.
        expobj.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292613724));
        expobj.AddValue(StringResolver.sen(-1292813033), (object)value);
        expobj.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)filter, StringResolver.sen(-1292878063));
        expobj.AddWhere(StringResolver.sen(-1292124647), StringResolver.sen(-1292828373), (object)connectionKey, StringResolver.sen(-1292878063));
        expobj.AddWhere(StringResolver.sen(-1292813674), StringResolver.sen(-1292828373), (object)AppSettings.BranchCode, string.Empty);
        expobj.EndStatement();
    }


    public string StripLastSegment(string code)
    {
        string[] parts = code.Split(new char[] { '-' });
        // Drops the last '-' and everything after it. For "AB-12-7", the last part is "7", and
        // Remove(5) returns "AB-12". With no dash, as in "ABC", the start index is -1 and Remove
        // throws ArgumentOutOfRangeException.
        string prefix = code.Remove(code.Length - (parts[parts.Length - 1].Length + 1));
        parts = null;
        return prefix;
    }
}
