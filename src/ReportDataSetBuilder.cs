/*
 * Builds the data set for an invoice report filtered by cashier number. Header and detail rows
 * come from two stored procedures and are linked on INV_ID, and a third table holds label/value
 * rows taken from branch settings or from DateHelper text. The builder keeps a single DataSet and
 * clears and refills it on each BuildDataSet call. A positive result from either query makes the
 * method return null.
 */
using System;
using System.Data;

internal sealed class ReportDataSetBuilder
{
	private DataAccess PosDAL;
	private string _cashSearch = string.Empty;

	/// <summary>
	/// Created once per builder, so every successful call returns this same instance, refilled.
	/// </summary>
	private DataSet _returnDataSet = new DataSet("DSInvoiceReportState");

	#region "Constructor"
	public ReportDataSetBuilder(string cashSearch)
	{
		this.PosDAL = new DataAccess(AppContext.CurrentUser);
		this._cashSearch = cashSearch;
	}
	#endregion

	#region "Members"

	public DataSet BuildDataSet()
	{
		// Relations are cleared before tables so the previous call's relation no longer joins the
		// tables being removed.
		this._returnDataSet.Relations.Clear();
		this._returnDataSet.Tables.Clear();

		string sql;
		//Invoice Report
		sql = "usp_S03_ReportInvoiceHeader";
		this.PosDAL.SetCommandText(sql);
		this.PosDAL.AddParameter("CashierNumber", this._cashSearch);

		DataTable dt = null;
		// A positive return means failure; nothing has been added yet, so the set stays empty.
		if (this.PosDAL.ExecuteForDataTable("Invoice", ref dt, true) > 0) { return null; }

		WordsConverter.AddWordsColumn(dt, StringResolver.Resolve(-1292511523));
		Messages.DataTable_SetColumnsDefaultSettings(dt);
		this._returnDataSet.Tables.Add(dt);

		dt = null;
		sql = "usp_S03_ReportInvoiceDetail";
		this.PosDAL.SetCommandText(sql);
		this.PosDAL.AddParameter("CashierNumber", this._cashSearch);

		dt = null;
		// On failure here the Invoice table is already added, so the kept DataSet is left
		// half-filled while null is returned.
		if (this.PosDAL.ExecuteForDataTable("Invoice_Detail", ref dt, true) > 0) { return null; }
		this._returnDataSet.Tables.Add(dt);
		dt = null;

		//relation เพื่อสามารถ เรียก invoice ข้อมูลของ invoice detail ออกมาได้ ในช่อง report
		DataRelation relation;
		// Invoice Report+Invoice detail
		DataColumn rollID = this._returnDataSet.Tables["Invoice"].Columns["INV_ID"];
		// Both result sets must have an INV_ID column of matching type, or building the relation
		// fails.
		DataColumn slaveRollID = this._returnDataSet.Tables["Invoice_Detail"].Columns["INV_ID"];
		relation = new DataRelation("InvoiceReportDetail", rollID, slaveRollID);
		this._returnDataSet.Relations.Add(relation);
		dt = null;

		//Header Report
		DataTableBuilder header = new DataTableBuilder();
		// This flag only picks the first row's value.
		if (AppSettings.NotTaxBranchName)
		{
			header.AddRow(StringResolver.Resolve(-1292806229), AppSettings.BranchName);
		}
		else
		{
			header.AddRow(StringResolver.Resolve(-1292806229), DateHelper.GetText(StringResolver.Resolve(-1292806332)));
		}

		// A separate flag picks three rows from settings or four DateHelper rows, so the header's
		// row count differs between the branches.
		if (AppSettings.NotTaxBranch)
		{
			header.AddRow(StringResolver.Resolve(-1292806313), AppSettings.BranchAddress1);
			header.AddRow(StringResolver.Resolve(-1292806311), AppSettings.BranchTel);
			header.AddRow(StringResolver.Resolve(-1292806293), AppSettings.BranchTax);
		}
		else
		{
			header.AddRow(StringResolver.Resolve(-1292806313), DateHelper.GetText(StringResolver.Resolve(-1292806287)));
			header.AddRow(StringResolver.Resolve(-1292806385), DateHelper.GetText(StringResolver.Resolve(-1292806383)));
			header.AddRow(StringResolver.Resolve(-1292806311), DateHelper.GetText(StringResolver.Resolve(-1292806353)));
			header.AddRow(StringResolver.Resolve(-1292806293), DateHelper.GetText(StringResolver.Resolve(-1292806338)));
		}

		header.AddRow(StringResolver.Resolve(-1292806976), DateHelper.GetText(StringResolver.Resolve(-1292806953)));
		header.AddRow(StringResolver.Resolve(-1292806938), DateHelper.GetText(StringResolver.Resolve(-1292806932)));

		dt = header.ToDataTable();

		this._returnDataSet.Tables.Add(dt);

		return this._returnDataSet;
	}
	#endregion
}
