using System;
using System.Collections.Specialized;
using System.Configuration;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void LoadReadsTheSettingsFromTheConfigFile()
    {
        // Set to other values first, so the asserts only pass if Load overwrote them.
        AppSettings.PageSize = 1;
        AppSettings.StockMode = AppSettings.CalculationMode.Periodic;
        AppSettings.Load();
        Assert.Equal(int.Parse(ConfigurationManager.AppSettings["PageSize"]), AppSettings.PageSize);
        Assert.Equal(Enum.Parse(typeof(AppSettings.CalculationMode), ConfigurationManager.AppSettings["StockMode"]), AppSettings.StockMode);
        Assert.Equal(ConfigurationManager.AppSettings["DbName"], AppSettings.DatabaseName);
    }

    [Fact]
    public void LoadRefusesAValueThatDoesNotConvert()
    {
        var values = new NameValueCollection { { "DecimalPlaces", "two" } };
        var error = Assert.Throws<ConfigurationErrorsException>(() => AppSettings.Load(values));
        Assert.Contains("DecimalPlaces", error.Message);
        // Reloaded from the config file so later tests do not see what the refused load left
        // behind.
        AppSettings.Load();
    }

    [Fact]
    public void CheckPeriodRefusesADateBeforeTheWorkingPeriod()
    {
        AppSettings.PeriodYear = 2024;
        AppSettings.PeriodMonth = 3;
        string message;
        // The working period starts in March 2024, so 29 February 2024 lies before it.
        Assert.False(Messages.CheckPeriod(new DateTime(2024, 2, 29), false, out message));
        Assert.NotEqual(string.Empty, message);
        Assert.True(Messages.CheckPeriod(new DateTime(2024, 3, 1), false, out message));
        Assert.Equal(string.Empty, message);
        AppSettings.Load();
    }

    [Fact]
    public void LineAmountTakesEachDiscountFromWhatTheOneBeforeLeft()
    {
        // 100 less 10 % is 90, less 10 % of that is 81; three of them make 243.
        Assert.Equal(243m, Messages.CalculateNet(3m, 100m, 10m, 10m, 0m, 0m));
        // The cost is per unit, 81, where the net is for all three, 243.
        Assert.Equal(81m, Messages.CalculateCost(3m, 100m, 10m, 10m, 0m, 0m));
    }

    [Fact]
    public void TheFinancialYearStartsInTheMonthTheBooksWereOpened()
    {
        // Books opened in April: 1 March 2024 falls in the year from 1 April 2023 to 31 March
        // 2024, and 1 April 2024 starts the next one.
        AppSettings.ajmc = 4;
        DateTime start, end;
        DateHelper.aihz(new DateTime(2024, 3, 1), out start, out end);
        Assert.Equal(new DateTime(2023, 4, 1), start);
        Assert.Equal(new DateTime(2024, 3, 31), end);
        DateHelper.aihz(new DateTime(2024, 4, 1), out start, out end);
        Assert.Equal(new DateTime(2024, 4, 1), start);
        // Put back to January so later tests get calendar years.
        AppSettings.ajmc = 1;
    }
}
