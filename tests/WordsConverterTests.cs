using System;
using System.Data;
using System.Reflection;
using Xunit;

public class WordsConverterTests
{
    const string Space = "-1292827653";

    static string HundredsToWords(decimal value)
    {
        MethodInfo method = typeof(WordsConverter).GetMethod("HundredsToWords", BindingFlags.NonPublic | BindingFlags.Static);
        return (string)method.Invoke(null, new object[] { value });
    }

    [Fact]
    public void HundredsAreSpelledRightToLeftWithTheirKeyWords()
    {
        // 305: hundreds word for 3, the units word for 5, zero tens skipped.
        Assert.Equal("-1292131372" + "-1292131480" + "-1292131345" + Space + Space + Space, HundredsToWords(305));
        // 115: a hundred of 1 has its own word, a tens digit of 1 puts the teen word after the units.
        Assert.Equal("-1292131495" + "-1292131345" + Space + Space + "-1292131518" + Space, HundredsToWords(115));
    }

    [Fact]
    public void AmountToWordsShowsTheErrorTextBecauseTheHiddenNumberFormatIgnoresTheAmount()
    {
        // The number format is a key text with no digit placeholder, so every amount reads "-1292774872",
        // whose leading "-1" group fails to parse; the error text is the result, in the first row only.
        string expected = Assert.Throws<FormatException>(() => Convert.ToInt32("-")).Message;
        var table = new DataTable();
        table.Columns.Add("amount", typeof(decimal));
        table.Rows.Add(1234.5m);
        table.Rows.Add(7m);
        WordsConverter.AddWordsColumn(table, "amount");
        Assert.Equal(expected, table.Rows[0]["-1292132160"]);
        Assert.Equal(DBNull.Value, table.Rows[1]["-1292132160"]);
        Assert.Equal(expected, WordsConverter.AmountToWords(0m));
    }
}
