/// <summary>
/// BatchPostingWorker's checks of a package before it is taken in: the checks of ColumnResolver
/// under the names that worker calls (vec columns, ved indexes, vee tables, vef defaults,
/// veg NOT NULL constraints, veh primary keys, vei rows not yet in the database).
/// </summary>
internal sealed class RecordValidator
{
    private readonly ColumnResolver resolver;

    public RecordValidator(Connection connection, DataContext package)
    {
        this.resolver = new ColumnResolver(connection, package);
    }

    public string vec(string database, string table, out int count) { return this.resolver.CheckColumns(database, table, out count); }
    public string vec(string table, out int count) { return this.resolver.CheckColumns(table, out count); }
    public string vec(out int count) { return this.resolver.CheckColumns(out count); }
    public string ved(string table, out int count) { return this.resolver.CheckIndexes(table, out count); }
    public string ved(out int count) { return this.resolver.CheckIndexes(out count); }
    public string vee(string table, out int count) { return this.resolver.CheckTables(table, out count); }
    public string vee(out int count) { return this.resolver.CheckTables(out count); }
    public string vef(string table, out int count) { return this.resolver.CheckDefaults(table, out count); }
    public string vef(out int count) { return this.resolver.CheckDefaults(out count); }
    public string veg(string table, out int count) { return this.resolver.CheckConstraints(table, out count); }
    public string veg(out int count) { return this.resolver.CheckConstraints(string.Empty, out count); }
    public string veh(string table, out int count) { return this.resolver.CheckKeys(table, out count); }
    public string vei(string table, out int count) { return this.resolver.CheckRecords(table, out count); }
}
