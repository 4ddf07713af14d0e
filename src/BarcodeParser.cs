using System;
using System.Globalization;

/// <summary>
/// Reads the codes a scale prints for weighed goods. When the settings split scanned codes
/// (AppSettings.ajsd), a code that starts with one of the marking prefixes (ajsa, ajsb, ajsc) is a
/// scale code of three fields: the prefix (ajrx wide), the item code (ajry wide) and the value (ajrz
/// wide, in thousandths). A code marked with ajsb carries the line's amount, the others its quantity.
/// Any other code is taken as it is.
/// </summary>
internal sealed class BarcodeParser
{
    private bool matched;
    private bool isAmount;
    private string code = string.Empty;
    private decimal value;

    /// <summary>Reads the code; HasMatch tells whether it was a scale code.</summary>
    public void Parse(string text)
    {
        this.matched = false;
        this.isAmount = false;
        this.code = text ?? string.Empty;
        this.value = 0m;
        if (!AppSettings.ajsd || text == null)
        {
            return;
        }
        int prefixWidth = Width(AppSettings.ajrx);
        int codeWidth = Width(AppSettings.ajry);
        int valueWidth = Width(AppSettings.ajrz);
        if (codeWidth == 0 || valueWidth == 0 || text.Length < prefixWidth + codeWidth + valueWidth)
        {
            return;
        }
        string prefix = text.Substring(0, prefixWidth);
        if (!Marks(prefix, AppSettings.ajsa) && !Marks(prefix, AppSettings.ajsb) && !Marks(prefix, AppSettings.ajsc))
        {
            return;
        }
        long thousandths;
        if (!long.TryParse(text.Substring(prefixWidth + codeWidth, valueWidth), NumberStyles.None, CultureInfo.InvariantCulture, out thousandths))
        {
            return;
        }
        this.matched = true;
        this.isAmount = Marks(prefix, AppSettings.ajsb);
        this.code = text.Substring(prefixWidth, codeWidth).TrimStart('0');
        this.value = thousandths / 1000m;
    }

    /// <summary>Whether the last code read was a scale code.</summary>
    public bool HasMatch() { return this.matched; }

    /// <summary>The item code of the last code read (the whole code when it was no scale code).</summary>
    public string GetCode() { return this.code; }

    /// <summary>The quantity the last scale code carried (0 when it carried an amount or none).</summary>
    public decimal aqga() { return this.matched && !this.isAmount ? this.value : 0m; }

    /// <summary>
    /// For a scale code that carried the line's amount: the quantity becomes that amount at the unit's
    /// price. Other codes leave price and quantity as they are.
    /// </summary>
    public void agkz(string unit, ref decimal price, ref decimal quantity)
    {
        if (this.matched && this.isAmount && price != 0m)
        {
            quantity = Math.Round(this.value / price, 3);
        }
    }

    private static bool Marks(string prefix, string marker)
    {
        return !string.IsNullOrEmpty(marker) && prefix.Equals(marker);
    }

    private static int Width(string setting)
    {
        int width;
        return int.TryParse(setting, NumberStyles.None, CultureInfo.InvariantCulture, out width) ? width : 0;
    }
}
