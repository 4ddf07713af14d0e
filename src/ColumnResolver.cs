using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Checks a package (the local SQLite file that DataContext has open) against the program's
/// database before the package is taken in: each check lists what the package has that the
/// database lacks (tables, columns, keys, indexes...), or what in the database would refuse the
/// package's rows. Every check takes a table of the package (empty for all of them) and hands back
/// its findings as text (empty when there are none) with their number in count; a check that
/// cannot run reports its error as one finding.
/// </summary>
internal sealed class ColumnResolver
{
    /// <summary>The package's columns, one row "table.column" each; narrowed by the caller.</summary>
    private const string PackageColumns = "SELECT m.name || '.' || c.name AS name FROM sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite_%' AND (@p0 = '' OR m.name = @p0)";
    private const string MainColumns = "SELECT table_name || '.' || column_name AS name FROM information_schema.columns WHERE table_schema = 'public' AND (CAST(@database AS text) = '' OR table_catalog = CAST(@database AS text))";
    private const string PackageObjects = "SELECT name FROM sqlite_master WHERE name NOT LIKE 'sqlite_%' AND (@p0 = '' OR tbl_name = @p0) AND type = ";
    private const string MainTriggers = "SELECT t.tgname AS name FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid LEFT JOIN pg_proc p ON p.oid = t.tgfoid WHERE NOT t.tgisinternal AND (CAST(@table AS text) = '' OR c.relname = CAST(@table AS text)) AND ";

    private readonly Connection connection;
    private readonly DataContext package;

    public ColumnResolver(Connection connection, DataContext package)
    {
        this.connection = connection;
        this.package = package;
    }

    /// <summary>The package's columns (of one table, or all) that the named database (empty: the connection's own) lacks.</summary>
    public string CheckColumns(string database, string table, out int count)
    {
        return this.FindMissing(PackageColumns, MainColumns, table, database, out count);
    }

    public string CheckColumns(string table, out int count) { return this.CheckColumns(string.Empty, table, out count); }
    public string CheckColumns(out int count) { return this.CheckColumns(string.Empty, string.Empty, out count); }

    /// <summary>The package's tables that the database lacks.</summary>
    public string CheckTables(string table, out int count)
    {
        return this.FindMissing(PackageObjects + "'table'",
            "SELECT table_name AS name FROM information_schema.tables WHERE table_schema = 'public' AND table_type = 'BASE TABLE'",
            table, string.Empty, out count);
    }

    public string CheckTables(out int count) { return this.CheckTables(string.Empty, out count); }

    /// <summary>The package's own indexes that the database lacks.</summary>
    public string CheckIndexes(string table, out int count)
    {
        return this.FindMissing(PackageObjects + "'index' AND sql IS NOT NULL",
            "SELECT indexname AS name FROM pg_indexes WHERE schemaname = 'public'", table, string.Empty, out count);
    }

    public string CheckIndexes(out int count) { return this.CheckIndexes(string.Empty, out count); }

    /// <summary>The package's columns with a default value whose column in the database has none.</summary>
    public string CheckDefaults(string table, out int count)
    {
        return this.FindMissing(PackageColumns + " AND c.dflt_value IS NOT NULL", MainColumns + " AND column_default IS NOT NULL",
            table, string.Empty, out count);
    }

    public string CheckDefaults(out int count) { return this.CheckDefaults(string.Empty, out count); }

    /// <summary>The package's NOT NULL columns that the database lets be empty.</summary>
    public string CheckConstraints(string table, out int count)
    {
        return this.FindMissing(PackageColumns + " AND c.\"notnull\" = 1", MainColumns + " AND is_nullable = 'NO'",
            table, string.Empty, out count);
    }

    /// <summary>The package's primary-key columns that are not the primary key in the database.</summary>
    public string CheckKeys(string table, out int count)
    {
        return this.FindMissing(PackageColumns + " AND c.pk > 0",
            "SELECT k.table_name || '.' || k.column_name AS name FROM information_schema.table_constraints t JOIN information_schema.key_column_usage k ON k.constraint_name = t.constraint_name AND k.table_schema = t.table_schema WHERE t.constraint_type = 'PRIMARY KEY' AND t.table_schema = 'public'",
            table, string.Empty, out count);
    }

    /// <summary>The package's triggers that the database lacks.</summary>
    public string CheckTriggers(string table, out int count)
    {
        return this.FindMissing(PackageObjects + "'trigger'",
            "SELECT DISTINCT trigger_name AS name FROM information_schema.triggers WHERE trigger_schema = 'public'",
            table, string.Empty, out count);
    }

    /// <summary>The package's views that the database lacks.</summary>
    public string CheckViews(string table, out int count)
    {
        return this.FindMissing(PackageObjects + "'view'",
            "SELECT table_name AS name FROM information_schema.views WHERE table_schema = 'public'", table, string.Empty, out count);
    }

    /// <summary>The package's tables with an AUTOINCREMENT key whose table in the database numbers none.</summary>
    public string CheckSequences(string table, out int count)
    {
        return this.FindMissing(PackageObjects + "'table' AND sql LIKE '%AUTOINCREMENT%'",
            "SELECT DISTINCT table_name AS name FROM information_schema.columns WHERE table_schema = 'public' AND (column_default LIKE 'nextval(%' OR is_identity = 'YES')",
            table, string.Empty, out count);
    }

    /// <summary>The database's triggers on the table whose function is gone.</summary>
    public string CheckFunctions(string table, out int count)
    {
        return this.FindInDatabase(MainTriggers + "p.oid IS NULL", table, out count);
    }

    /// <summary>The database's triggers on the table that are disabled, so would not run for the package's rows.</summary>
    public string CheckProcedures(string table, out int count)
    {
        return this.FindInDatabase(MainTriggers + "t.tgenabled = 'D'", table, out count);
    }

    /// <summary>The table, when the session's user may not insert into or update it in the database.</summary>
    public string CheckSettings(string table, out int count)
    {
        return this.FindInDatabase("SELECT c.relname AS name FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND c.relkind = 'r' AND c.relname = CAST(@table AS text) AND NOT has_table_privilege(c.oid, 'INSERT, UPDATE')",
            table, out count);
    }

    /// <summary>
    /// The package's tables (one, or all) that hold more rows than their table in the database,
    /// i.e. whose rows are not all in the database yet: "table (package rows > database rows)".
    /// </summary>
    public string CheckRecords(string table, out int count)
    {
        List<string> found = new List<string>();
        count = 0;
        DataTable tables = null;
        string error;
        if (this.package.Fill(PackageObjects + "'table'", ref tables, out error, table ?? string.Empty) != 0)
        {
            count = 1;
            return error;
        }
        foreach (DataRow row in tables.Rows)
        {
            string name = Convert.ToString(row["name"]);
            DataTable rows = null;
            if (this.package.Fill("SELECT COUNT(*) AS n FROM " + DataContext.QuoteName(name), ref rows, out error) != 0)
            {
                found.Add(error);
                continue;
            }
            long packageRows = Convert.ToInt64(rows.Rows[0]["n"]);
            DataAccess access = new DataAccess(this.connection);
            access.SetQuery("SELECT COUNT(*) AS n FROM " + DataContext.QuoteName(name.ToLowerInvariant()));
            if (access.Fill(string.Empty, ref rows, out error, true) != 0)
            {
                found.Add(error);
                continue;
            }
            long mainRows = Convert.ToInt64(rows.Rows[0]["n"]);
            if (packageRows > mainRows)
            {
                found.Add(name + " (" + packageRows + " > " + mainRows + ")");
            }
        }
        count = found.Count;
        return string.Join(", ", found.ToArray());
    }

    /// <summary>
    /// The names that the package query gives and the database query does not (compared without
    /// case, as PostgreSQL folds unquoted names to lower case).
    /// </summary>
    private string FindMissing(string packageSql, string mainSql, string table, string database, out int count)
    {
        count = 1;
        DataTable packageNames = null;
        string error;
        if (this.package.Fill(packageSql, ref packageNames, out error, table ?? string.Empty) != 0)
        {
            return error;
        }
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery(mainSql);
        if (mainSql.Contains("@database"))
        {
            access.AddParameter("database", database ?? string.Empty);
        }
        DataTable mainNames = null;
        if (access.Fill(string.Empty, ref mainNames, out error, true) != 0)
        {
            return error;
        }
        HashSet<string> present = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (DataRow row in mainNames.Rows)
        {
            present.Add(Convert.ToString(row["name"]));
        }
        List<string> missing = new List<string>();
        foreach (DataRow row in packageNames.Rows)
        {
            string name = Convert.ToString(row["name"]);
            if (!present.Contains(name))
            {
                missing.Add(name);
            }
        }
        count = missing.Count;
        return missing.Count == 0 ? string.Empty : "missing in the database: " + string.Join(", ", missing.ToArray());
    }

    /// <summary>The names that the database query finds for the table (empty: every table).</summary>
    private string FindInDatabase(string mainSql, string table, out int count)
    {
        count = 1;
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery(mainSql);
        access.AddParameter("table", table ?? string.Empty);
        DataTable names = null;
        string error;
        if (access.Fill(string.Empty, ref names, out error, true) != 0)
        {
            return error;
        }
        List<string> found = new List<string>();
        foreach (DataRow row in names.Rows)
        {
            found.Add(Convert.ToString(row["name"]));
        }
        count = found.Count;
        return string.Join(", ", found.ToArray());
    }
}
