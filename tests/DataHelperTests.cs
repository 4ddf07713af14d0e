using System;
using System.Data;
using Xunit;

public class DataHelperTests
{
    [Fact]
    public void ToDecimalReadsDbNullAsZeroAndTextAsANumber()
    {
        Assert.Equal(0m, DataHelper.ToDecimal(DBNull.Value));
        Assert.Equal(0m, DataHelper.ToDecimal(" "));
        Assert.Equal(12.5m, DataHelper.ToDecimal((12.5m).ToString()));
        Assert.Throws<FormatException>(() => DataHelper.ToDecimal("abc"));
    }

    [Fact]
    public void RenumberRowsNumbersTheRemainingLinesFromOne()
    {
        string number = StringResolver.Get(-1292803230);
        var lines = new DataTable();
        lines.Columns.Add(number, typeof(int));
        foreach (int n in new[] { 1, 2, 3, 4 })
        {
            lines.Rows.Add(n);
        }
        lines.AcceptChanges();
        lines.Rows[1].Delete();
        // Delete leaves row 1 in place, marked Deleted. RemoveAt takes the third row out entirely,
        // so index 2 now holds the former fourth row.
        lines.Rows.RemoveAt(2);

        DataHelper.RenumberRows(lines);

        Assert.Equal(1, lines.Rows[0][number]);
        // The deleted row gets no number, so the rows left are numbered 1 and 2.
        Assert.Equal(2, lines.Rows[2][number]);
        Assert.Equal(2, DataHelper.MaxLineNumber(lines));
    }
}
