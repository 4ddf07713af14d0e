using System;
using Xunit;

public class ConverterTests
{
    [Fact]
    public void DbValueConverterTurnsNullAndDbNullIntoEmptyOrZero()
    {
        // Null and DBNull read as empty text or zero, and other values are converted.
        Assert.Equal(string.Empty, DbValueConverter.ToStringOrEmpty(null));
        Assert.Equal(string.Empty, DbValueConverter.ToStringOrEmpty(DBNull.Value));
        Assert.Equal("12", DbValueConverter.ToStringOrEmpty(12));
        Assert.Equal(0, DbValueConverter.ToInt32OrZero(DBNull.Value));
        Assert.Equal(7, DbValueConverter.ToInt32OrZero("7"));
    }
}
