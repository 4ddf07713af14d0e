using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

/// <summary>
/// One SQL statement as DataAccess and BatchWriter build it: either a given text with named
/// parameters, or an INSERT, UPDATE or DELETE on a named table from column values and WHERE
/// conditions. Table and column names are used as the caller gives them; every value travels as a
/// parameter.
/// </summary>
internal sealed class SqlStatement
{
    /// <summary>What the statement does.</summary>
    public enum Kind
    {
        Text,
        Insert,
        Update,
        Delete
    }

    private sealed class Condition
    {
        public string Field;
        public string Operator;
        public object Value;
        public string Join;
    }

    private readonly Kind kind;
    private readonly string table;
    private string text;
    private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
    private readonly List<Condition> conditions = new List<Condition>();
    private readonly List<object> inlineValues = new List<object>();

    public SqlStatement(Kind kind, string table)
    {
        this.kind = kind;
        this.table = table;
    }

    /// <summary>A statement that runs the given text.</summary>
    public SqlStatement(string text)
        : this(Kind.Text, null)
    {
        this.text = text;
    }

    /// <summary>Gives the statement its text; a text set on a table statement replaces the built SQL.</summary>
    public void SetText(string sql)
    {
        this.text = sql;
    }

    /// <summary>Appends text to the statement's text.</summary>
    public void AppendText(string sql)
    {
        this.text = (this.text ?? string.Empty) + sql;
    }

    /// <summary>Appends a placeholder for the value to the statement's text.</summary>
    public void AppendValue(object value)
    {
        this.AppendText("@a" + this.inlineValues.Count);
        this.inlineValues.Add(value);
    }

    /// <summary>A column value of an INSERT or UPDATE, or a named parameter of a text statement.</summary>
    public void AddValue(string name, object value)
    {
        this.values.Add(new KeyValuePair<string, object>(name, value));
    }

    /// <summary>
    /// A WHERE condition "field op value". The join ("AND", "OR") links it to the next condition;
    /// AND is used where it is left empty.
    /// </summary>
    public void AddCondition(string field, string op, object value, string join)
    {
        this.conditions.Add(new Condition { Field = field, Operator = op, Value = value, Join = join });
    }

    /// <summary>The SQL that the statement sends, for error messages.</summary>
    public string Sql
    {
        get
        {
            StringBuilder sql = new StringBuilder();
            if (this.kind == Kind.Text || this.text != null)
            {
                sql.Append(this.text);
            }
            else if (this.kind == Kind.Insert)
            {
                sql.Append("INSERT INTO ").Append(this.table).Append(" (");
                for (int i = 0; i < this.values.Count; i++)
                {
                    sql.Append(i == 0 ? string.Empty : ", ").Append(this.values[i].Key);
                }
                sql.Append(") VALUES (");
                for (int i = 0; i < this.values.Count; i++)
                {
                    sql.Append(i == 0 ? "@p" : ", @p").Append(i);
                }
                sql.Append(')');
            }
            else if (this.kind == Kind.Update)
            {
                sql.Append("UPDATE ").Append(this.table).Append(" SET ");
                for (int i = 0; i < this.values.Count; i++)
                {
                    sql.Append(i == 0 ? string.Empty : ", ").Append(this.values[i].Key).Append(" = @p").Append(i);
                }
            }
            else
            {
                sql.Append("DELETE FROM ").Append(this.table);
            }
            for (int i = 0; i < this.conditions.Count; i++)
            {
                Condition condition = this.conditions[i];
                sql.Append(i == 0 ? " WHERE " : " ");
                sql.Append(condition.Field).Append(' ').Append(condition.Operator).Append(" @w").Append(i);
                if (i < this.conditions.Count - 1)
                {
                    sql.Append(' ').Append(string.IsNullOrEmpty(condition.Join) ? "AND" : condition.Join);
                }
            }
            return sql.ToString();
        }
    }

    /// <summary>A command for the statement on the connection, inside the transaction if one is given.</summary>
    public NpgsqlCommand CreateCommand(NpgsqlConnection connection, NpgsqlTransaction transaction)
    {
        NpgsqlCommand command = new NpgsqlCommand(this.Sql, connection, transaction);
        if (this.kind == Kind.Text && this.values.Count > 0 && Regex.IsMatch(this.Sql.Trim(), "^[A-Za-z_][A-Za-z0-9_.]*$"))
        {
            // A text that is only a routine's name, with named values: a call of that routine.
            command.CommandType = CommandType.StoredProcedure;
        }
        bool byName = this.kind == Kind.Text || this.text != null;
        for (int i = 0; i < this.values.Count; i++)
        {
            command.Parameters.Add(Parameter(byName ? this.values[i].Key : "p" + i, this.values[i].Value));
        }
        for (int i = 0; i < this.conditions.Count; i++)
        {
            command.Parameters.Add(Parameter("w" + i, this.conditions[i].Value));
        }
        for (int i = 0; i < this.inlineValues.Count; i++)
        {
            command.Parameters.Add(Parameter("a" + i, this.inlineValues[i]));
        }
        return command;
    }

    /// <summary>
    /// A parameter for the value: null becomes NULL, and text goes untyped so that the server reads
    /// it as it would a quoted literal (a number, a date or text, whatever the column is).
    /// </summary>
    private static NpgsqlParameter Parameter(string name, object value)
    {
        if (value == null || value is string || value is char)
        {
            return new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value == null ? DBNull.Value : (object)value.ToString() };
        }
        return new NpgsqlParameter(name, value);
    }
}
