using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Builds the one-row table that a report reads its header fields from: each field added is a
/// column of that row, holding the value given.
/// </summary>
internal sealed class DataTableBuilder
{
    private readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();

    /// <summary>Adds a field; a field added again under the same name takes the new value.</summary>
    public void AddRow(string name, object value)
    {
        this.fields.RemoveAll(field => field.Key == name);
        this.fields.Add(new KeyValuePair<string, object>(name, value));
    }

    /// <summary>The table: one column per field, typed after its value, and one row of the values.</summary>
    public DataTable ToDataTable()
    {
        DataTable table = new DataTable();
        foreach (KeyValuePair<string, object> field in this.fields)
        {
            bool empty = field.Value == null || field.Value == DBNull.Value;
            table.Columns.Add(field.Key, empty ? typeof(object) : field.Value.GetType());
        }
        DataRow row = table.NewRow();
        foreach (KeyValuePair<string, object> field in this.fields)
        {
            row[field.Key] = field.Value ?? DBNull.Value;
        }
        table.Rows.Add(row);
        return table;
    }
}
