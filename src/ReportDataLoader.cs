/*
 * Builds a DataSet for the report whose ID the constructor stores: two query results filled
 * through one DataAccess, joined parent to child on a shared column, and a third name/value table
 * of branch header details taken from AppSettings or DateHelper text. Each BuildDataSet call
 * clears and refills the same DataSet instance.
 */
using System;
using System.Data;


internal sealed class ReportDataLoader
{
    DataAccess dataAccess;
	string id = string.Empty;
	DataSet dataSet = new DataSet(StringResolver.sen(-1292817225));
	public ReportDataLoader(string ID)
	{
		this.dataAccess = new DataAccess(AppContext.CurrentUser);
		this.id = ID;
	}
	public DataSet BuildDataSet()
	{
		// Relations are cleared before tables because a DataSet will not remove a table that a
		// relation still references.
		this.dataSet.Relations.Clear();
		this.dataSet.Tables.Clear();
		DataTableBuilder builder;
		System.Data.DataTable dataTable;
		string sQL = StringResolver.sen(-1292581714);
		this.dataAccess.SetQuery(sQL);
		this.dataAccess.AddParameter(StringResolver.sen(-1292888939), (object)this.id);
		dataTable = null;
		// A positive result from Fill ends the method with null, and later queries are not run.
		if (this.dataAccess.Fill(StringResolver.sen(-1292577099), ref dataTable, true) > 0)
		{
			return null;
		}
		WordsConverter.AddWordsColumn(dataTable, StringResolver.sen(-1292511523));
		Messages.DataTable_SetColumnsDefaultSettings(dataTable);
		this.dataSet.Tables.Add(dataTable);
		dataTable = null;
		sQL = StringResolver.sen(-1292582267);
		this.dataAccess.SetQuery(sQL);
		this.dataAccess.AddParameter(StringResolver.sen(-1292888939), (object)this.id);
		dataTable = null;
		if (this.dataAccess.Fill(StringResolver.sen(-1292576840), ref dataTable, true) > 0)
		{
			return null;
		}
		this.dataSet.Tables.Add(dataTable);
		dataTable = null;
		System.Data.DataRelation dataRelation;
		// Both columns are looked up by the same name, so each filled table must contain that
		// column. Adding the relation creates constraints by default, so Relations.Add throws on
		// duplicate parent values or on child rows without a matching parent.
		System.Data.DataColumn parentColumn = this.dataSet.Tables[StringResolver.sen(-1292577099)].Columns[StringResolver.sen(-1292817311)];
		System.Data.DataColumn childColumn = this.dataSet.Tables[StringResolver.sen(-1292576840)].Columns[StringResolver.sen(-1292817311)];
		dataRelation = new System.Data.DataRelation(StringResolver.sen(-1292576938), parentColumn, childColumn);
		this.dataSet.Relations.Add(dataRelation);
		dataTable = null;
		builder = new DataTableBuilder();
		if (AppSettings.NotTaxBranchName)
		{
			builder.AddRow(StringResolver.sen(-1292806229), AppSettings.BranchName);
		}
		else
		{
			builder.AddRow(StringResolver.sen(-1292806229), DateHelper.GetText(StringResolver.sen(-1292806332)));
		}
		// With this flag off, the else branch adds four rows instead of three, and one of its keys
		// appears only there.
		if (AppSettings.NotTaxBranch)
		{
			builder.AddRow(StringResolver.sen(-1292806313), AppSettings.BranchAddress1);
			builder.AddRow(StringResolver.sen(-1292806311), AppSettings.BranchTel);
			builder.AddRow(StringResolver.sen(-1292806293), AppSettings.BranchTax);
		}
		else
		{
			builder.AddRow(StringResolver.sen(-1292806313), DateHelper.GetText(StringResolver.sen(-1292806287)));
			builder.AddRow(StringResolver.sen(-1292806385), DateHelper.GetText(StringResolver.sen(-1292806383)));
			builder.AddRow(StringResolver.sen(-1292806311), DateHelper.GetText(StringResolver.sen(-1292806353)));
			builder.AddRow(StringResolver.sen(-1292806293), DateHelper.GetText(StringResolver.sen(-1292806338)));
		}
		// These two rows are added whichever branch ran.
		builder.AddRow(StringResolver.sen(-1292806976), DateHelper.GetText(StringResolver.sen(-1292806953)));
		builder.AddRow(StringResolver.sen(-1292806938), DateHelper.GetText(StringResolver.sen(-1292806932)));
		dataTable = builder.ToDataTable();
		this.dataSet.Tables.Add(dataTable);
		return this.dataSet;
	}

}
