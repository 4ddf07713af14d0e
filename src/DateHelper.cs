using System;
using System.Drawing;

/// <summary>
/// What the report headers take from the company: its texts by key (name, address, phone...), read
/// from the options, and its logo; and the financial year that a month falls in.
/// </summary>
internal static class DateHelper
{
    /// <summary>The company's logo, which the first-run wizard loads from the server's profile.</summary>
    public static Image Logo { get; set; }

    /// <summary>The company text stored under the key; empty when it is not set.</summary>
    public static string GetText(string key) => DefaultOptions.aeym(key);

    /// <summary>
    /// The first and last day of the financial year that holds <paramref name="month"/>. The year
    /// starts on the first day of the month the books were opened in (AppSettings.ajmc), so with
    /// books opened in April, March 2024 lies in the year from April 2023 to March 2024.
    /// </summary>
    public static void aihz(DateTime month, out DateTime yearStart, out DateTime yearEnd)
    {
        int year = month.Month >= AppSettings.ajmc ? month.Year : month.Year - 1;
        yearStart = new DateTime(year, AppSettings.ajmc, 1);
        yearEnd = yearStart.AddYears(1).AddDays(-1);
    }
}
